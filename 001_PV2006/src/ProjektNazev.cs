/*
 * Modal dialog that asks for a new project name, which the caller reads through Nazev. OK closes
 * the dialog with OK only when the trimmed name is not empty, while Storno and Escape close it
 * with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PV2004
{
	/// <summary>
	/// dialog pro zadani nazvu noveho projektu
	/// </summary>
	public class ProjektNazev : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblNazev;
		private System.Windows.Forms.TextBox txtNazev;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnStorno;

		public string Nazev
		{
			// Trimmed, so a name made only of spaces counts as empty in btnOK_Click.
			get { return this.txtNazev.Text.Trim(); }
		}

		private System.ComponentModel.Container components = null;

		public ProjektNazev()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblNazev = new System.Windows.Forms.Label();
			this.txtNazev = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnStorno = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblNazev
			// 
			this.lblNazev.Location = new System.Drawing.Point(16, 24);
			this.lblNazev.Name = "lblNazev";
			this.lblNazev.Size = new System.Drawing.Size(104, 20);
			this.lblNazev.TabIndex = 0;
			this.lblNazev.Text = "Název projektu :";
			this.lblNazev.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtNazev
			// 
			this.txtNazev.Location = new System.Drawing.Point(128, 24);
			this.txtNazev.Name = "txtNazev";
			this.txtNazev.Size = new System.Drawing.Size(224, 20);
			this.txtNazev.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.GhostWhite;
			this.btnOK.Location = new System.Drawing.Point(192, 64);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnStorno
			// 
			this.btnStorno.BackColor = System.Drawing.Color.GhostWhite;
			this.btnStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnStorno.Location = new System.Drawing.Point(277, 64);
			this.btnStorno.Name = "btnStorno";
			this.btnStorno.Size = new System.Drawing.Size(75, 24);
			this.btnStorno.TabIndex = 3;
			this.btnStorno.Text = "Storno";
			// 
			// ProjektNazev
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightGray;
			this.CancelButton = this.btnStorno;
			this.ClientSize = new System.Drawing.Size(368, 104);
			this.Controls.Add(this.btnStorno);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtNazev);
			this.Controls.Add(this.lblNazev);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProjektNazev";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Nový projekt";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (this.Nazev.Length == 0)
			{
				MessageBox.Show(this, "Chybí název projektu !", "Chybějící údaj", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.txtNazev.Focus();
				return;
			}
			// btnOK has no DialogResult of its own, so this assignment is the only path that
			// closes the dialog with OK.
			this.DialogResult = DialogResult.OK;
		}
	}
}
