/*
 * License dialog that shows this computer's identification and lets the user register, run the
 * demo, or quit; the caller reads Action and ProductKey afterwards. Registering compares the
 * entered key with WApplication.GetExternalKey for this computer's ID and
 * frmMain.DefiniceAplikace(), and only an exact match sets Action to "ostro". Action stays "stop"
 * when the dialog is closed through Konec, Escape or the window frame.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PV2004
{
	/// <summary>
	/// dialog licence produktu: zobrazi identifikaci pocitace a prijme jen platny licencni klic,
	/// jinak program bezi jako demo verze nebo se ukonci
	/// </summary>
	public class frmSecurity : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblNadpis;
		private System.Windows.Forms.Label lblID;
		private System.Windows.Forms.TextBox txtID;
		private System.Windows.Forms.Label lblKlic;
		private System.Windows.Forms.TextBox txtKlic;
		private System.Windows.Forms.Label lblChyba;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnDemo;
		private System.Windows.Forms.Button btnKonec;

		private string action = "stop";
		private string productkey = "";

		/// <summary>
		/// "stop" - ukoncit program, "ostro" - licencovana verze, "demo" - demo verze
		/// </summary>
		public string Action
		{
			get { return action; }
		}

		/// <summary>
		/// licencni klic zadany uzivatelem (jen pro Action "ostro")
		/// </summary>
		public string ProductKey
		{
			get { return productkey; }
		}

		private System.ComponentModel.Container components = null;

		public frmSecurity()
		{
			InitializeComponent();
			// The ID is computed once here, and btnOK_Click calls GetID again for the comparison.
			this.txtID.Text = WApplication.GetID().ToString();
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
			this.lblNadpis = new System.Windows.Forms.Label();
			this.lblID = new System.Windows.Forms.Label();
			this.txtID = new System.Windows.Forms.TextBox();
			this.lblKlic = new System.Windows.Forms.Label();
			this.txtKlic = new System.Windows.Forms.TextBox();
			this.lblChyba = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnDemo = new System.Windows.Forms.Button();
			this.btnKonec = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblNadpis
			// 
			this.lblNadpis.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblNadpis.ForeColor = System.Drawing.Color.Navy;
			this.lblNadpis.Location = new System.Drawing.Point(16, 16);
			this.lblNadpis.Name = "lblNadpis";
			this.lblNadpis.Size = new System.Drawing.Size(400, 24);
			this.lblNadpis.TabIndex = 0;
			this.lblNadpis.Text = "Optimalizace pořezu jehličnaté suroviny - licence";
			// 
			// lblID
			// 
			this.lblID.Location = new System.Drawing.Point(16, 56);
			this.lblID.Name = "lblID";
			this.lblID.Size = new System.Drawing.Size(136, 20);
			this.lblID.TabIndex = 1;
			this.lblID.Text = "Identifikace počítače :";
			this.lblID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtID
			// 
			this.txtID.Location = new System.Drawing.Point(160, 56);
			this.txtID.Name = "txtID";
			this.txtID.ReadOnly = true;
			this.txtID.Size = new System.Drawing.Size(256, 20);
			this.txtID.TabIndex = 2;
			this.txtID.TabStop = false;
			// 
			// lblKlic
			// 
			this.lblKlic.Location = new System.Drawing.Point(16, 88);
			this.lblKlic.Name = "lblKlic";
			this.lblKlic.Size = new System.Drawing.Size(136, 20);
			this.lblKlic.TabIndex = 3;
			this.lblKlic.Text = "Licenční klíč :";
			this.lblKlic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtKlic
			// 
			this.txtKlic.Location = new System.Drawing.Point(160, 88);
			this.txtKlic.Name = "txtKlic";
			this.txtKlic.Size = new System.Drawing.Size(256, 20);
			this.txtKlic.TabIndex = 4;
			// 
			// lblChyba
			// 
			this.lblChyba.ForeColor = System.Drawing.Color.Red;
			this.lblChyba.Location = new System.Drawing.Point(16, 120);
			this.lblChyba.Name = "lblChyba";
			this.lblChyba.Size = new System.Drawing.Size(400, 20);
			this.lblChyba.TabIndex = 5;
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.GhostWhite;
			this.btnOK.Location = new System.Drawing.Point(96, 152);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(104, 24);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "Registrovat";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnDemo
			// 
			this.btnDemo.BackColor = System.Drawing.Color.GhostWhite;
			this.btnDemo.Location = new System.Drawing.Point(208, 152);
			this.btnDemo.Name = "btnDemo";
			this.btnDemo.Size = new System.Drawing.Size(104, 24);
			this.btnDemo.TabIndex = 7;
			this.btnDemo.Text = "Demo verze";
			this.btnDemo.Click += new System.EventHandler(this.btnDemo_Click);
			// 
			// btnKonec
			// 
			this.btnKonec.BackColor = System.Drawing.Color.GhostWhite;
			this.btnKonec.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnKonec.Location = new System.Drawing.Point(320, 152);
			this.btnKonec.Name = "btnKonec";
			this.btnKonec.Size = new System.Drawing.Size(96, 24);
			this.btnKonec.TabIndex = 8;
			this.btnKonec.Text = "Konec";
			// 
			// frmSecurity
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightGray;
			this.CancelButton = this.btnKonec;
			this.ClientSize = new System.Drawing.Size(432, 192);
			this.Controls.Add(this.btnKonec);
			this.Controls.Add(this.btnDemo);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblChyba);
			this.Controls.Add(this.txtKlic);
			this.Controls.Add(this.lblKlic);
			this.Controls.Add(this.txtID);
			this.Controls.Add(this.lblID);
			this.Controls.Add(this.lblNadpis);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSecurity";
			this.ShowInTaskbar = true;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Licence produktu";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Upper-cased before a case-sensitive compare, so lower-case input can match only if
			// the expected key is upper case.
			string klic = this.txtKlic.Text.Trim().ToUpper();
			if (klic.Length == 0)
			{
				this.lblChyba.Text = "Chybí licenční klíč !";
				this.txtKlic.Focus();
				return;
			}
			if (string.Compare(klic, WApplication.GetExternalKey(WApplication.GetID(), frmMain.DefiniceAplikace()), false) != 0)
			{
				this.lblChyba.Text = "Chybný licenční klíč pro tento počítač !";
				this.txtKlic.Focus();
				return;
			}
			// Stored only after a match, so a rejected attempt leaves ProductKey and Action
			// unchanged.
			this.productkey = klic;
			this.action = "ostro";
			this.DialogResult = DialogResult.OK;
		}

		private void btnDemo_Click(object sender, System.EventArgs e)
		{
			// ProductKey stays empty in demo mode.
			this.action = "demo";
			this.DialogResult = DialogResult.OK;
		}
	}
}
