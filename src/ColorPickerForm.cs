/*
 * Builds a fixed-size dialog with a palette grid on the left and a color editor on the right, both
 * linked through one ColorEditorManager. The Color property reads and writes that manager's color,
 * and the OK and Cancel buttons close the dialog through their DialogResult values.
 */
using System.Drawing;
using System.Windows.Forms;
using Cyotek.Windows.Forms;

/// <summary>
/// Cyotek ColorPicker の ColorGrid + ColorEditor をまとめた
/// Excel風UIのカラーピッカーダイアログ。
/// </summary>
public class ColorPickerForm : Form
{
	private readonly ColorGrid _colorGrid;
	private readonly ColorEditor _colorEditor;
	private readonly ColorEditorManager _manager;

	/// <summary>
	/// ダイアログで選択された色
	/// </summary>
	[System.ComponentModel.DesignerSerializationVisibility(
		System.ComponentModel.DesignerSerializationVisibility.Hidden)]
	public Color Color
	{
		// Both accessors go to the manager that the grid and editor are attached to, so there is
		// no separate color field on the form.
		get => _manager.Color;
		set => _manager.Color = value;
	}

	public ColorPickerForm()
	{
		Text = "色の選択";
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		StartPosition = FormStartPosition.CenterParent;
		ClientSize = new Size(460, 300);

		// --- ColorGrid（左: パレットグリッド） ---
		_colorGrid = new ColorGrid
		{
			Dock = DockStyle.Left,
			Width = 220,
			Palette = ColorPalette.RecentColors | ColorPalette.CustomColors,
			EditMode = ColorEditingMode.None,
			CellBorderStyle = ColorCellBorderStyle.FixedSingle,
			AutoAddColors = false,
		};

		// --- ColorEditor（右: HSV/RGBスライダー） ---
		_colorEditor = new ColorEditor
		{
			Dock = DockStyle.Fill,
			ShowAlphaChannel = true,
		};

		// --- ColorEditorManager（2コントロールを連携） ---
		_manager = new ColorEditorManager
		{
			ColorGrid = _colorGrid,
			ColorEditor = _colorEditor,
		};

		_colorGrid.ShowCustomColors = false;

		// --- 下部: OK / キャンセルボタン ---
		var buttonPanel = new Panel
		{
			Dock = DockStyle.Bottom,
			Height = 36,
		};

		// With a client width of 460, OK sits at x=290 and Cancel at x=375; each is 80 wide,
		// leaving a 5-pixel right margin.
		var okButton = new Button
		{
			Text = "OK",
			DialogResult = DialogResult.OK,
			Location = new Point(ClientSize.Width - 170, 5),
			Width = 80
		};

		var cancelButton = new Button
		{
			Text = "キャンセル",
			DialogResult = DialogResult.Cancel,
			Location = new Point(ClientSize.Width - 85, 5),
			Width = 80
		};

		buttonPanel.Controls.Add(okButton);
		buttonPanel.Controls.Add(cancelButton);

		// --- 配置順: Fill を先に追加 → Left, Bottom の順で追加 ---
		Controls.Add(_colorEditor);   // DockStyle.Fill（右側全体）
		// WinForms docks the last-added control first, so the button strip and grid claim their
		// edges before the editor fills what remains.
		Controls.Add(_colorGrid);     // DockStyle.Left（左側固定幅）
		Controls.Add(buttonPanel);    // DockStyle.Bottom（ボタン帯）

		// Enter and Escape press these buttons, closing the dialog with OK or Cancel.
		AcceptButton = okButton;
		CancelButton = cancelButton;
	}
}
