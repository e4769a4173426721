/*
 * Provides a WinForms panel for editing an embedded Flash object's source, quality, background
 * color, width, height, name and alignment. Each field's change handler passes an
 * EmbFlashControlEvent to OnSettingsChanged, which raises EmbSettingsChanged. The event names only
 * the field that changed, so listeners read the new value back through the matching Flash*
 * property. The Flash* setters write straight into the child controls, so setting one from code
 * raises the same event a user edit does. Width and height keystrokes are filtered. The background
 * color box is read-only and is filled by the color dialog or by FlashBgColor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EmbFlashPlugin
{
	/// <summary>
	/// Carries only which field changed, never its new value.
	/// </summary>
	public class EmbFlashControlEvent : EventArgs
	{
		/// <summary>
		/// No handler in this control raises E_NONE.
		/// </summary>
		public enum EventType
		{
			E_SRC,
			E_QUALITY,
			E_BGCOLOR,
			E_WIDTH,
			E_HEIGHT,
			E_NAME,
			E_ALIGN,
			E_NONE
		}
		private EventType m_type;

		public EmbFlashControlEvent(EventType eType)
		{
			m_type = eType;
		}
		public EventType EmbType
		{
			get
			{
				return m_type;
			}
			set
			{
				m_type = value;
			}
		}
	}

	public class EmbFlashControl : UserControl
	{
		private System.Windows.Forms.Label labelSrc;
		private System.Windows.Forms.TextBox textBoxSrc;
		private System.Windows.Forms.Label labelQuality;
		private System.Windows.Forms.Label labelBgColor;
		private System.Windows.Forms.Label labelWidth;
		private System.Windows.Forms.Label labelHeight;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label labelAlign;
		private System.Windows.Forms.ComboBox comboBoxQuality;
		private System.Windows.Forms.ColorDialog colorDialogBgColor;
		private System.Windows.Forms.TextBox textBoxWidth;
		private System.Windows.Forms.TextBox textBoxHeight;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.ComboBox comboBoxAlign;
		private System.Windows.Forms.TextBox textBoxBgColor;
		private System.Windows.Forms.Button buttonBgColorChange;
		private System.ComponentModel.Container components = null;

		public delegate void EmbEventHandler(object sender, EmbFlashControlEvent ev);
		/// <summary>
		/// Raised synchronously from the child controls' change handlers, whether the change came
		/// from the user or from a Flash* setter.
		/// </summary>
		public event EmbEventHandler EmbSettingsChanged;

		public EmbFlashControl()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each change handler is attached after that control's initial Text is set, so defaults
		/// such as "100%" and "#FFFFFF" do not raise EmbSettingsChanged during construction.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelSrc = new System.Windows.Forms.Label();
			this.textBoxSrc = new System.Windows.Forms.TextBox();
			this.labelQuality = new System.Windows.Forms.Label();
			this.labelBgColor = new System.Windows.Forms.Label();
			this.labelWidth = new System.Windows.Forms.Label();
			this.labelHeight = new System.Windows.Forms.Label();
			this.labelName = new System.Windows.Forms.Label();
			this.labelAlign = new System.Windows.Forms.Label();
			this.comboBoxQuality = new System.Windows.Forms.ComboBox();
			this.colorDialogBgColor = new System.Windows.Forms.ColorDialog();
			this.textBoxWidth = new System.Windows.Forms.TextBox();
			this.textBoxHeight = new System.Windows.Forms.TextBox();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.comboBoxAlign = new System.Windows.Forms.ComboBox();
			this.textBoxBgColor = new System.Windows.Forms.TextBox();
			this.buttonBgColorChange = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelSrc
			// 
			this.labelSrc.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelSrc.Location = new System.Drawing.Point(3, 3);
			this.labelSrc.Name = "labelSrc";
			this.labelSrc.Size = new System.Drawing.Size(100, 16);
			this.labelSrc.TabIndex = 0;
			this.labelSrc.Text = "Source:";
			// 
			// textBoxSrc
			// 
			this.textBoxSrc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSrc.Location = new System.Drawing.Point(3, 22);
			this.textBoxSrc.Multiline = true;
			this.textBoxSrc.Name = "textBoxSrc";
			this.textBoxSrc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxSrc.Size = new System.Drawing.Size(170, 58);
			this.textBoxSrc.TabIndex = 1;
			this.textBoxSrc.TextChanged += new System.EventHandler(this.textBoxSrc_TextChanged);
			// 
			// labelQuality
			// 
			this.labelQuality.AutoSize = true;
			this.labelQuality.Location = new System.Drawing.Point(3, 94);
			this.labelQuality.Name = "labelQuality";
			this.labelQuality.Size = new System.Drawing.Size(42, 13);
			this.labelQuality.TabIndex = 0;
			this.labelQuality.Text = "Quality:";
			// 
			// labelBgColor
			// 
			this.labelBgColor.AutoSize = true;
			this.labelBgColor.Location = new System.Drawing.Point(3, 153);
			this.labelBgColor.Name = "labelBgColor";
			this.labelBgColor.Size = new System.Drawing.Size(94, 13);
			this.labelBgColor.TabIndex = 0;
			this.labelBgColor.Text = "Background color:";
			// 
			// labelWidth
			// 
			this.labelWidth.AutoSize = true;
			this.labelWidth.Location = new System.Drawing.Point(3, 208);
			this.labelWidth.Name = "labelWidth";
			this.labelWidth.Size = new System.Drawing.Size(38, 13);
			this.labelWidth.TabIndex = 0;
			this.labelWidth.Text = "Width:";
			// 
			// labelHeight
			// 
			this.labelHeight.AutoSize = true;
			this.labelHeight.Location = new System.Drawing.Point(3, 260);
			this.labelHeight.Name = "labelHeight";
			this.labelHeight.Size = new System.Drawing.Size(41, 13);
			this.labelHeight.TabIndex = 0;
			this.labelHeight.Text = "Height:";
			// 
			// labelName
			// 
			this.labelName.AutoSize = true;
			this.labelName.Location = new System.Drawing.Point(3, 313);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(38, 13);
			this.labelName.TabIndex = 0;
			this.labelName.Text = "Name:";
			// 
			// labelAlign
			// 
			this.labelAlign.AutoSize = true;
			this.labelAlign.Location = new System.Drawing.Point(3, 367);
			this.labelAlign.Name = "labelAlign";
			this.labelAlign.Size = new System.Drawing.Size(33, 13);
			this.labelAlign.TabIndex = 0;
			this.labelAlign.Text = "Align:";
			// 
			// comboBoxQuality
			// 
			this.comboBoxQuality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxQuality.Items.AddRange(new object[] {
            "High",
            "Medium",
            "Low"});
			this.comboBoxQuality.Location = new System.Drawing.Point(3, 110);
			this.comboBoxQuality.Name = "comboBoxQuality";
			this.comboBoxQuality.Size = new System.Drawing.Size(121, 21);
			this.comboBoxQuality.TabIndex = 2;
			this.comboBoxQuality.SelectedIndexChanged += new System.EventHandler(this.comboBoxQuality_SelectedIndexChanged);
			// 
			// textBoxWidth
			// 
			this.textBoxWidth.Location = new System.Drawing.Point(3, 224);
			this.textBoxWidth.Name = "textBoxWidth";
			this.textBoxWidth.Size = new System.Drawing.Size(100, 20);
			this.textBoxWidth.TabIndex = 4;
			this.textBoxWidth.Text = "100%";
			this.textBoxWidth.TextChanged += new System.EventHandler(this.textBoxWidth_TextChanged);
			this.textBoxWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxWidth_KeyPress);
			// 
			// textBoxHeight
			// 
			this.textBoxHeight.Location = new System.Drawing.Point(3, 276);
			this.textBoxHeight.Name = "textBoxHeight";
			this.textBoxHeight.Size = new System.Drawing.Size(100, 20);
			this.textBoxHeight.TabIndex = 5;
			this.textBoxHeight.Text = "100%";
			this.textBoxHeight.TextChanged += new System.EventHandler(this.textBoxHeight_TextChanged);
			this.textBoxHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxHeight_KeyPress);
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(3, 329);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(100, 20);
			this.textBoxName.TabIndex = 6;
			this.textBoxName.Text = "My Flash object";
			this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
			// 
			// comboBoxAlign
			// 
			this.comboBoxAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAlign.FormattingEnabled = true;
			this.comboBoxAlign.Items.AddRange(new object[] {
            "Left",
            "Middle",
            "Right"});
			this.comboBoxAlign.Location = new System.Drawing.Point(3, 383);
			this.comboBoxAlign.Name = "comboBoxAlign";
			this.comboBoxAlign.Size = new System.Drawing.Size(121, 21);
			this.comboBoxAlign.TabIndex = 7;
			this.comboBoxAlign.SelectedIndexChanged += new System.EventHandler(this.comboBoxAlign_SelectedIndexChanged);
			// 
			// textBoxBgColor
			// 
			this.textBoxBgColor.Location = new System.Drawing.Point(3, 169);
			this.textBoxBgColor.Name = "textBoxBgColor";
			this.textBoxBgColor.ReadOnly = true;
			this.textBoxBgColor.Size = new System.Drawing.Size(100, 20);
			this.textBoxBgColor.TabIndex = 8;
			this.textBoxBgColor.Text = "#FFFFFF";
			this.textBoxBgColor.TextChanged += new System.EventHandler(this.textBoxBgColor_TextChanged);
			// 
			// buttonBgColorChange
			// 
			this.buttonBgColorChange.Location = new System.Drawing.Point(109, 166);
			this.buttonBgColorChange.Name = "buttonBgColorChange";
			this.buttonBgColorChange.Size = new System.Drawing.Size(64, 26);
			this.buttonBgColorChange.TabIndex = 3;
			this.buttonBgColorChange.Text = "Change";
			this.buttonBgColorChange.UseVisualStyleBackColor = true;
			this.buttonBgColorChange.Click += new System.EventHandler(this.buttonBgColorChange_Click);
			// 
			// EmbFlashControl
			// 
			this.Controls.Add(this.buttonBgColorChange);
			this.Controls.Add(this.textBoxBgColor);
			this.Controls.Add(this.comboBoxAlign);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.textBoxHeight);
			this.Controls.Add(this.textBoxWidth);
			this.Controls.Add(this.comboBoxQuality);
			this.Controls.Add(this.labelAlign);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.labelHeight);
			this.Controls.Add(this.labelWidth);
			this.Controls.Add(this.labelBgColor);
			this.Controls.Add(this.labelQuality);
			this.Controls.Add(this.textBoxSrc);
			this.Controls.Add(this.labelSrc);
			this.Name = "EmbFlashControl";
			this.Size = new System.Drawing.Size(206, 420);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Checks for subscribers first, because raising the event with none attached would
		/// dereference null. Subscribers run before this returns.
		/// </summary>
		protected virtual void OnSettingsChanged(EmbFlashControlEvent ev)
		{
			if (EmbSettingsChanged != null)
				EmbSettingsChanged(this, ev);
		}

		private void textBoxSrc_TextChanged(object sender, System.EventArgs e)
		{
			OnSettingsChanged(new EmbFlashControlEvent(EmbFlashControlEvent.EventType.E_SRC));
		}

		public string FlashSrc
		{
			get
			{
				return textBoxSrc.Text;
			}
			set
			{
				textBoxSrc.Text = value;
			}
		}

		private void comboBoxQuality_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			OnSettingsChanged(new EmbFlashControlEvent(EmbFlashControlEvent.EventType.E_QUALITY));
		}

		/// <summary>
		/// Reads SelectedItem, so an item from High, Medium or Low must already be selected.
		/// SelectedItem stays null until one is chosen.
		/// </summary>
		public string FlashQuality
		{
			get
			{
				return comboBoxQuality.SelectedItem.ToString();
			}
			set
			{
				comboBoxQuality.SelectedItem = value;
			}
		}

		private void buttonBgColorChange_Click(object sender, System.EventArgs e)
		{
			// open a color dialog box to help select a color
			if (colorDialogBgColor.ShowDialog() == DialogResult.OK)
			{
				// convert the selected BgColor to hex.
				Color color = colorDialogBgColor.Color;
				// Packs red, green and blue into one integer. For R=255, G=128, B=0 this gives
				// 0xFF0000 | 0x8000 | 0 = 0xFF8000.
				int rgb = (color.R << 16) | (color.G << 8) | color.B;
				// X6 pads to six uppercase hex digits, so pure blue (0,0,255) becomes "#0000FF".
				// The new text raises E_BGCOLOR through textBoxBgColor_TextChanged, and cancelling
				// the dialog leaves the text unchanged.
				textBoxBgColor.Text = "#" + rgb.ToString("X6");
			}
		}

		public string FlashBgColor
		{
			get
			{
				return textBoxBgColor.Text;
			}
			set
			{
				textBoxBgColor.Text = value;
			}
		}

		private void textBoxWidth_TextChanged(object sender, EventArgs e)
		{
			OnSettingsChanged(new EmbFlashControlEvent(EmbFlashControlEvent.EventType.E_WIDTH));
		}

		public string FlashWidth
		{
			get
			{
				return textBoxWidth.Text;
			}
			set
			{
				textBoxWidth.Text = value;
			}
		}

		private void textBoxHeight_TextChanged(object sender, EventArgs e)
		{
			OnSettingsChanged(new EmbFlashControlEvent(EmbFlashControlEvent.EventType.E_HEIGHT));
		}

		public string FlashHeight
		{
			get
			{
				return textBoxHeight.Text;
			}
			set
			{
				textBoxHeight.Text = value;
			}
		}

		private void textBoxName_TextChanged(object sender, EventArgs e)
		{
			OnSettingsChanged(new EmbFlashControlEvent(EmbFlashControlEvent.EventType.E_NAME));
		}

		public string FlashName
		{
			get
			{
				return textBoxName.Text;
			}
			set
			{
				textBoxName.Text = value;
			}
		}

		private void comboBoxAlign_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnSettingsChanged(new EmbFlashControlEvent(EmbFlashControlEvent.EventType.E_ALIGN));
		}

		/// <summary>
		/// Reads SelectedItem from Left, Middle and Right, so an item must already be selected.
		/// </summary>
		public string FlashAlign
		{
			get
			{
				return comboBoxAlign.SelectedItem.ToString();
			}
			set
			{
				comboBoxAlign.SelectedItem = value;
			}
		}

		/// <summary>
		/// Lets through only digits, '%' and backspace. Setting Handled on any other key stops that
		/// character from being inserted, so "50%" can be typed but "px" cannot.
		/// </summary>
		private void textBoxWidth_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '%' || e.KeyChar == '\b')
				e.Handled = false;
			else
				e.Handled = true;
		}

		/// <summary>
		/// Applies the same filter as the width box.
		/// </summary>
		private void textBoxHeight_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '%' || e.KeyChar == '\b')
				e.Handled = false;
			else
				e.Handled = true;
		}

		/// <summary>
		/// The box is read-only, so only the color button or the FlashBgColor setter changes its
		/// text and reaches this handler.
		/// </summary>
		private void textBoxBgColor_TextChanged(object sender, EventArgs e)
		{
			OnSettingsChanged(new EmbFlashControlEvent(EmbFlashControlEvent.EventType.E_BGCOLOR));
		}
	}
}
