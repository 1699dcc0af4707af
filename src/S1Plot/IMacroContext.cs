/*
 * Declares the calls and properties that a macro script can use to read and change the plot. It
 * covers per-signal settings (zero, division, colour, name, width, style and visibility), sample
 * values, search bars, axis, tick, cursor and grid options, the file list, calculated signals, and
 * image or CSV output. Most per-signal members come as two overloads, one taking an int and one
 * taking a string. Every Set_, Del_, Insert_, Swap_, Change_, Open_, Output_ and Add_ method
 * returns bool. The interface holds no state; all behaviour lies with the class that implements
 * it.
 */
using System.Collections.Generic;
using System.Drawing;

namespace S1Plot {
    /// <summary>
    /// What a macro script sees as its globals: every public member of AppContext.
    /// </summary>
    public interface IMacroContext {
        double Get_Zero(int i);
        double Get_Zero(string name);
        bool Set_Zero(int i, double d);
        bool Set_Zero(string name, double d);
        double Get_Divi(int i);
        double Get_Divi(string name);
        bool Set_Divi(int i, double d);
        bool Set_Divi(string name, double d);
        Color Get_Color(int i);
        Color Get_Color(string name);
        /// <summary>
        /// A colour can be given in three forms: four ints named A, R, G and B in parameter order,
        /// a System.Drawing.Color, or a uint. Set_SBarColor repeats the same three forms.
        /// </summary>
        bool Set_Color(int i, int A, int R, int G, int B);
        bool Set_Color(string name, int A, int R, int G, int B);
        bool Set_Color(int i, Color c);
        bool Set_Color(string name, Color c);
        bool Set_Color(int i, uint ui);
        bool Set_Color(string name, uint ui);
        /// <summary>
        /// Get_Name has only an index form, though Set_Name also takes a string.
        /// </summary>
        string Get_Name(int i);
        bool Set_Name(int i, string s);
        bool Set_Name(string name, string s);
        /// <summary>
        /// BaseName has getters only, and no member here sets it.
        /// </summary>
        string Get_BaseName(int i);
        string Get_BaseName(string name);
        int Get_Width(int i);
        int Get_Width(string name);
        bool Set_Width(int i, int w);
        bool Set_Width(string name, int w);
        int Get_Style(int i);
        int Get_Style(string name);
        bool Set_Style(int i, int s);
        bool Set_Style(string name, int s);
        bool Get_Visible(int i);
        bool Get_Visible(string name);
        bool Set_Visible(int i, bool b);
        bool Set_Visible(string name, bool b);
        double Get_YfromX(int i, double d);
        double Get_YfromX(string s, double d);
        int Get_NfromX(int index, double val);
        double Get_X(int index);
        double Get_Y(int index, int i);
        double Get_Y(string s, int i);
        int SignalCount { get; }
        int DataCount { get; }
        int FileCount { get; }
        int SBarCount { get; }
        int FileNo { get; }
        /// <summary>
        /// These three are read-only properties despite the Get_ prefix, and there is no
        /// Get_YAxisMin. The X range is set as a pair through Set_XMinMax, while for Y only the
        /// maximum has a setter, Set_YAxisMax.
        /// </summary>
        double Get_XAxisMin { get; }
        double Get_XAxisMax { get; }
        double Get_YAxisMax { get; }
        bool Set_SBar(double x);
        bool Del_SBar(int i);
        double Get_SBarX(int i);
        Color Get_SBarColor(int index);
        bool Set_SBarColor(int index, int A, int R, int G, int B);
        bool Set_SBarColor(int index, Color color);
        bool Set_SBarColor(int index, uint ui);
        bool Set_XMinMax(double x1, double x2);
        double Get_OffsetX(double x);
        bool Set_OffsetX(double x);
        bool Change_File(int index);
        bool Del_File(int index);
        bool Insert_File(int src, int dst);
        bool Insert_Signal(int src, int dst);
        bool Swap_File(int src, int dst);
        bool Swap_Signal(int src, int dst);
        bool Set_YAxisMax(double y);
        /// <summary>
        /// Axis options are read-write properties in X and Y pairs: the auto, target-auto and fix
        /// flags, the target and minor counts, the minor flags and the fix widths.
        /// </summary>
        bool XAxisAuto { get; set; }
        bool XAxisTargetAuto { get; set; }
        bool XAxisFix { get; set; }
        bool YAxisAuto { get; set; }
        bool YAxisTargetAuto { get; set; }
        bool YAxisFix { get; set; }
        int XAxisTargetCount { get; set; }
        int YAxisTargetCount { get; set; }
        bool XAxisMinor { get; set; }
        bool YAxisMinor { get; set; }
        int XAxisMinorCount { get; set; }
        int YAxisMinorCount { get; set; }
        double XAxisFixWidth { get; set; }
        double YAxisFixWidth { get; set; }
        bool Output_ImgFile(string fname, int width, int height);
        bool Output_ImgFile(string fname);
        /// <summary>
        /// The shorter Output_CSV overloads drop the trailing bool parameters in turn, first
        /// fstartzero and then fonlyvis.
        /// </summary>
        bool Output_CSV(string filePath, double x1, double x2, bool fonlyvis, bool fstartzero);
        bool Output_CSV(string filePath, double x1, double x2, bool fonlyvis);
        bool Output_CSV(string filePath, double x1, double x2);
        bool Open_Data(string filename);
        bool Open_DataSetting(string fname);
        int Get_Index(string name);
        void Disp(string st);
        List<double> Get_XList();
        List<double> Get_YList(int index);
        /// <summary>
        /// Tick placement, cursors and grids are further X and Y pairs of read-write properties,
        /// and each grid width is an int.
        /// </summary>
        bool XTickInner { get; set; }
        bool XTickOuter { get; set; }
        bool XTickNothing { get; set; }
        bool YTickInner { get; set; }
        bool YTickOuter { get; set; }
        bool YTickNothing { get; set; }
        bool XCursor { get; set; }
        bool YCursor { get; set; }
        bool XMajorGrid { get; set; }
        bool YMajorGrid { get; set; }
        bool XMinorGrid { get; set; }
        bool YMinorGrid { get; set; }
        int XMajorGridWidth { get; set; }
        int YMajorGridWidth { get; set; }
        int XMinorGridWidth { get; set; }
        int YMinorGridWidth { get; set; }
        /// <summary>
        /// CalcCount is read-only. Calculated signals are added from a formula string and removed
        /// by index or by name, and Get_CalcName has no name overload.
        /// </summary>
        int CalcCount { get; }
        bool Del_Calc(int index);
        bool Add_Calc(string formula);
        string Get_CalcFormula(int index);
        string Get_CalcName(int index);
        bool Del_Calc(string name);
        string Get_CalcFormula(string name);
    }
}
