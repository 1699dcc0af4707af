/*
 * Exposes the plot window to macro code through IMacroContext. Each method and property forwards
 * to the matching M-prefixed method of the FRoot form given to the constructor and returns that
 * result unchanged. Nothing is computed, cached or checked here, so index ranges, name lookup,
 * redraw and the meaning of each bool result are decided by FRoot. Most operations have two
 * overloads, one taking an index and one a name, and they reach separate FRoot methods. Axis,
 * tick, cursor and grid options are properties whose getter and setter each call FRoot, so every
 * read reflects the form's current value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace S1Plot
{
    public class AppContext : IMacroContext
    {
        /// <summary>
        /// Filled once in the constructor from the form's uplot, so if the form later assigns a
        /// different list to uplot, this field still refers to the earlier one.
        /// </summary>
        List<UPlot> uplot;
        /// <summary>
        /// Every member dereferences this reference, so each call depends on the form set here.
        /// </summary>
        FRoot froot;

        /// <summary>
        /// A null form throws NullReferenceException at the uplot read below, so construction fails
        /// at once rather than at the first macro call.
        /// </summary>
        public AppContext(FRoot form)
        {
            this.froot = form;
            this.uplot = froot.uplot;
        }
        /// <summary>
        /// The Set overloads for zero and division pass FRoot's bool straight back, so what a false
        /// result means is decided there.
        /// </summary>
        public double Get_Zero(int i) { return this.froot.MGet_Zero(i); }
        public double Get_Zero(string name) { return this.froot.MGet_Zero(name); }
        public bool Set_Zero(int i, double d) { return this.froot.MSet_Zero(i, d); }
        public bool Set_Zero(string name, double d) { return this.froot.MSet_Zero(name, d); }
        public double Get_Divi(int i) { return this.froot.MGet_Divi(i); }
        public double Get_Divi(string name) { return this.froot.MGet_Divi(name); }
        public bool Set_Divi(int i, double d) { return froot.MSet_Divi(i, d); }
        public bool Set_Divi(string name, double d) { return froot.MSet_Divi(name, d); }
        /// <summary>
        /// Colors reach FRoot in three forms: separate A, R, G and B ints, a Color, or a packed
        /// uint. Any conversion or range handling of the components happens in FRoot.
        /// </summary>
        public Color Get_Color(int i) { return this.froot.MGet_Color(i); }
        public Color Get_Color(string name) { return this.froot.MGet_Color(name); }
        public bool Set_Color(int i, int A, int R, int G, int B)
        { return this.froot.MSet_Color(i, A, R, G, B); }
        public bool Set_Color(string name, int A, int R, int G, int B)
        { return this.froot.MSet_Color(name, A, R, G, B); }
        public bool Set_Color(int i, Color c) { return this.froot.MSet_Color(i, c); }
        public bool Set_Color(string name, Color c) { return this.froot.MSet_Color(name, c); }
        public bool Set_Color(int i, uint ui) { return this.froot.MSet_Color(i, ui); }
        public bool Set_Color(string name, uint ui) { return this.froot.MSet_Color(name, ui); }
        /// <summary>
        /// Get_Name has only an index overload, while Set_Name can also find its target by name.
        /// </summary>
        public string Get_Name(int i) { return this.froot.MGet_Name(i); }
        public bool Set_Name(int i, string s) { return this.froot.MSet_Name(i, s); }
        public bool Set_Name(string name, string s) { return this.froot.MSet_Name(name, s); }
        /// <summary>
        /// Get_BaseName calls MGet_MName, not MGet_Name, so it reads through a different FRoot
        /// method than Get_Name.
        /// </summary>
        public string Get_BaseName(int i) { return this.froot.MGet_MName(i); }
        public string Get_BaseName(string name) { return this.froot.MGet_MName(name); }
        /// <summary>
        /// Width and style are plain ints passed through unchanged, so the accepted range is
        /// whatever FRoot allows.
        /// </summary>
        public int Get_Width(int i) { return this.froot.MGet_Width(i); }
        public int Get_Width(string name) { return this.froot.MGet_Width(name); }
        public bool Set_Width(int i, int w) { return this.froot.MSet_Width(i, w); }
        public bool Set_Width(string name, int w) { return this.froot.MSet_Width(name, w); }
        public int Get_Style(int i) { return this.froot.MGet_Style(i); }
        public int Get_Style(string name) { return this.froot.MGet_Style(name); }
        public bool Set_Style(int i, int s) { return this.froot.MSet_Style(i, s); }
        public bool Set_Style(string name, int s) { return this.froot.MSet_Style(name, s); }
        public  bool Get_Visible(int i) { return this.froot.MGet_Visible(i); }
        public bool Get_Visible(string name) { return this.froot.MGet_Visible(name); }
        public bool Set_Visible(int i, bool b) { return this.froot.MSet_Visible(i, b); }
        public bool Set_Visible(string name, bool b) { return this.froot.MSet_Visible(name, b); }
        /// <summary>
        /// Both overloads hand the x value to FRoot, which produces the y value, so the handling of
        /// an x between or outside the samples is FRoot's choice.
        /// </summary>
        public double Get_YfromX(int i, double d) { return this.froot.MGet_YfromX(i, d); }
        public double Get_YfromX(string s, double d) { return this.froot.MGet_YfromX(s, d); }
        /// <summary>
        /// Get_NfromX is answered by MGet_IndexfromX, with the arguments passed in the same order.
        /// </summary>
        public int Get_NfromX(int index, double val) { return this.froot.MGet_IndexfromX(index, val); }
        public double Get_X(int index) { return this.froot.MGet_X(index); }
        public double Get_Y(int index, int i) { return this.froot.MGet_Y(index, i); }
        public double Get_Y(string s, int i) { return this.froot.MGet_Y(s, i); }

        /// <summary>
        /// These counts are queried again from FRoot on every access. A loop bound read once can go
        /// stale if the loop body adds or deletes files, signals, bars or calcs.
        /// </summary>
        public int SignalCount { get => this.froot.MGet_SignalCount(); }
        public int DataCount { get => this.froot.MGet_DataCount(); }
        public int FileCount { get => this.froot.MGet_FileCount(); }
        public int SBarCount { get => this.froot.MGet_SBarCount(); }
        public int FileNo { get => this.froot.MGet_FileNo(); }
        /// <summary>
        /// Despite the Get_ prefix these are get-only properties, so macros read them without
        /// parentheses.
        /// </summary>
        public double Get_XAxisMin { get => this.froot.MXAxisMin(); }
        public double Get_XAxisMax { get => this.froot.MXAxisMax(); }
        public double Get_YAxisMax { get => this.froot.MYAxisMax(); }
        /// <summary>
        /// Set_SBar takes an x position, while Del_SBar, Get_SBarX and the color members take an
        /// index.
        /// </summary>
        public bool Set_SBar(double x) { return this.froot.MSet_SBar(x); }
        public bool Del_SBar(int i) { return this.froot.MDel_SBar(i); }
        public double Get_SBarX(int i) { return this.froot.MGet_SBarX(i); }
        public Color Get_SBarColor(int index) { return this.froot.MGet_SBarColor(index); }
        /// <summary>
        /// Bar colors accept the same three color forms as signal colors, each forwarded to its own
        /// FRoot overload.
        /// </summary>
        public bool Set_SBarColor(int index, int A, int R, int G, int B)
        { return this.froot.MSet_SBarColor(index, A, R, G, B); }
        public  bool Set_SBarColor(int index, Color color)
        { return this.froot.MSet_SBarColor(index, color); }
        public  bool Set_SBarColor(int index, uint ui)
        { return this.froot.MSet_SBarColor(index, ui); }
        /// <summary>
        /// Both bounds are passed in the order given, so FRoot alone decides what happens when x1
        /// is larger than x2.
        /// </summary>
        public bool Set_XMinMax(double x1, double x2) { return this.froot.MSet_XMinMax(x1, x2); }
        public double Get_OffsetX(double x) { return this.froot.MGet_OffsetX(x); }
        public bool Set_OffsetX(double x) { return this.froot.MSet_OffsetX(x); }
        /// <summary>
        /// After Del_File or Insert_File, a file index held by the macro may no longer point to the
        /// same file, so re-read FileCount and FileNo, which are queried again each time.
        /// </summary>
        public bool Change_File(int index) { return this.froot.MChange_File(index); }
        public bool Del_File(int index) { return this.froot.MDel_File(index); }
        public bool Insert_File(int src, int dst) { return this.froot.MInsert_File(src, dst); }
        /// <summary>
        /// Both Insert and Swap pass src and dst through in that order, for files and for signals
        /// alike.
        /// </summary>
        public bool Insert_Signal(int src, int dst) { return this.froot.MInsert_Signal(src, dst); }
        public bool Swap_File(int src, int dst) { return this.froot.MSwap_File(src, dst); }
        public bool Swap_Signal(int src, int dst) { return this.froot.MSwap_Signal(src, dst); }
        public bool Set_YAxisMax(double y) { return this.froot.MSet_YAxisMax(y); }
        /// <summary>
        /// Setting one of these and then reading it makes two separate FRoot calls, so the value
        /// read back is whatever FRoot stored, which need not be the value assigned.
        /// </summary>
        public bool XAxisAuto { get { return this.froot.MGet_XAxisAuto(); } set { this.froot.MSet_XAxisAuto(value); } }
        public bool XAxisTargetAuto { get { return this.froot.MGet_XAxisTargetAuto(); } set { this.froot.MSet_XAxisTargetAuto(value); } }
        public bool XAxisFix { get { return this.froot.MGet_XAxisFix(); } set { this.froot.MSet_XAxisFix(value); } }
        public bool YAxisAuto { get { return this.froot.MGet_YAxisAuto(); } set { this.froot.MSet_YAxisAuto(value); } }
        public bool YAxisTargetAuto { get { return this.froot.MGet_YAxisTargetAuto(); } set { this.froot.MSet_YAxisTargetAuto(value); } }
        public bool YAxisFix { get { return this.froot.MGet_YAxisFix(); } set { this.froot.MSet_YAxisFix(value); } }
        /// <summary>
        /// Target and minor counts are ints passed through unchanged, so FRoot handles a value of
        /// zero or a negative value.
        /// </summary>
        public int XAxisTargetCount { get { return this.froot.MGet_XAxisTargetCount(); } set { this.froot.MSet_XAxisTargetCount(value); } }
        public int YAxisTargetCount { get { return this.froot.MGet_YAxisTargetCount(); } set { this.froot.MSet_YAxisTargetCount(value); } }
        public bool XAxisMinor { get { return this.froot.MGet_XAxisMinor(); } set { this.froot.MSet_XAxisMinor(value); } }
        public bool YAxisMinor { get { return this.froot.MGet_YAxisMinor(); } set { this.froot.MSet_YAxisMinor(value); } }
        public int XAxisMinorCount { get { return this.froot.MGet_XAxisMinorCount(); } set { this.froot.MSet_XAxisMinorCount(value); } }
        public int YAxisMinorCount { get { return this.froot.MGet_YAxisMinorCount(); } set { this.froot.MSet_YAxisMinorCount(value); } }
        public double XAxisFixWidth { get { return this.froot.MGet_XAxisFixWidth(); } set { this.froot.MSet_XAxisFixWidth(value); } }
        public double YAxisFixWidth { get { return this.froot.MGet_YAxisFixWidth(); } set { this.froot.MSet_YAxisFixWidth(value); } }
        /// <summary>
        /// This overload passes an explicit width and height, while the overload below lets FRoot
        /// choose the size.
        /// </summary>
        public bool Output_ImgFile(string fname, int width, int height) { return this.froot.MOutput_ImgFile(fname, width, height); }

        public bool Output_ImgFile(string fname) { return this.froot.MOutput_ImgFile(fname); }
        public bool Output_CSV(string filePath, double x1, double x2, bool fonlyvis, bool fstartzero)
        {
            return this.froot.MSaveCSV(filePath, x1, x2, fonlyvis, fstartzero);
        }
        /// <summary>
        /// The shorter overloads fill in defaults: leaving out fstartzero passes false, and leaving
        /// out fonlyvis as well passes true for it. For example, Output_CSV(p, 0, 10) equals
        /// Output_CSV(p, 0, 10, true, false).
        /// </summary>
        public bool Output_CSV(string filePath, double x1, double x2, bool fonlyvis)
        {
            return this.froot.MSaveCSV(filePath, x1, x2, fonlyvis, false);
        }
        public bool Output_CSV(string filePath, double x1, double x2)
        {
            return this.froot.MSaveCSV(filePath, x1, x2, true, false);
        }
        public bool Open_Data(string filename) { return this.froot.MOpen_Data(filename); }
        public bool Open_DataSetting(string fname) { return this.froot.MOpen_DataSetting(fname); }
        /// <summary>
        /// Turns a name into the index the int overloads take, using FRoot's lookup.
        /// </summary>
        public int Get_Index(string name) { return this.froot.MGet_Index(name); }
        public void Disp(string st) { this.froot.MDisp(st); }

        /// <summary>
        /// The lists come straight from FRoot, so whether editing them changes the plot depends on
        /// what FRoot returns.
        /// </summary>
        public List<double> Get_XList() { return this.froot.MGet_XList(); }
        public List<double> Get_YList(int index) { return this.froot.MGet_YList(index); }

        /// <summary>
        /// Inner, Outer and Nothing are three separate FRoot setters per axis, so any rule that
        /// only one of them is set is kept by FRoot.
        /// </summary>
        public bool XTickInner { get { return this.froot.MGet_XTickInner(); } set { this.froot.MSet_XTickInner(value); } }
        public  bool XTickOuter { get { return this.froot.MGet_XTickOuter(); } set { this.froot.MSet_XTickOuter(value); } }
        public  bool XTickNothing { get { return this.froot.MGet_XTickNothing(); } set { this.froot.MSet_XTickNothing(value); } }
        public  bool YTickInner { get { return this.froot.MGet_YTickInner(); } set { this.froot.MSet_YTickInner(value); } }
        public bool YTickOuter { get { return this.froot.MGet_YTickOuter(); } set { this.froot.MSet_YTickOuter(value); } }
        public bool YTickNothing { get { return this.froot.MGet_YTickNothing(); } set { this.froot.MSet_YTickNothing(value); } }

        public bool XCursor { get { return this.froot.MGet_XCursor(); } set { this.froot.MSet_XCursor(value); } }
        public bool YCursor { get { return this.froot.MGet_YCursor(); } set { this.froot.MSet_YCursor(value); } }

        /// <summary>
        /// Grid widths are ints forwarded as given, so each axis has its own major and minor on/off
        /// flag and width.
        /// </summary>
        public bool XMajorGrid { get { return this.froot.MGet_XMajorGrid(); } set { this.froot.MSet_XMajorGrid(value); } }
        public bool YMajorGrid { get { return this.froot.MGet_YMajorGrid(); } set { this.froot.MSet_YMajorGrid(value); } }
        public bool XMinorGrid { get { return this.froot.MGet_XMinorGrid(); } set { this.froot.MSet_XMinorGrid(value); } }
        public bool YMinorGrid { get { return this.froot.MGet_YMinorGrid(); } set { this.froot.MSet_YMinorGrid(value); } }
        public int XMajorGridWidth { get { return this.froot.MGet_XMajorGridWidth(); } set { this.froot.MSet_XMajorGridWidth(value); } }
        public  int YMajorGridWidth { get { return this.froot.MGet_YMajorGridWidth(); } set { this.froot.MSet_YMajorGridWidth(value); } }
        public  int XMinorGridWidth { get { return this.froot.MGet_XMinorGridWidth(); } set { this.froot.MSet_XMinorGridWidth(value); } }
        public  int YMinorGridWidth { get { return this.froot.MGet_YMinorGridWidth(); } set { this.froot.MSet_YMinorGridWidth(value); } }

        /// <summary>
        /// Calc entries are added from a formula string alone and are removed or read by index or
        /// name. Get_CalcName has only an index overload.
        /// </summary>
        public int CalcCount { get { return this.froot.MGet_CalcCount(); } }
        public  bool Del_Calc(int index) { return this.froot.MDel_Calc(index); }
        /// <summary>
        /// No name is passed in here, so the name later returned by Get_CalcName comes from FRoot.
        /// </summary>
        public bool Add_Calc(string formula) { return this.froot.MAdd_Calc(formula); }
        public string Get_CalcFormula(int index) { return this.froot.MGet_CalcFormula(index); }
        public string Get_CalcName(int index) { return this.froot.MGet_CalcName(index); }
        public bool Del_Calc(string name) { return this.froot.MDel_Calc(name); }
        public string Get_CalcFormula(string name) { return this.froot.MGet_CalcFormula(name); }
    }
}
