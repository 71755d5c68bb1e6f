/*
 * Modal picker for a project component type. The list shows seven Czech names and keeps the type
 * string in each item's Tag, and after OK the selection is read through the public
 * listViewTypSouboru. Double click and the OK button share one handler, which refuses to close
 * without a selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PV2004
{
	/// <summary>
	/// vyber typu komponenty projektu (Tag polozky = typ komponenty, Text = cesky nazev)
	/// </summary>
	public class frmTypSouboru : System.Windows.Forms.Form
	{
		public System.Windows.Forms.ListView listViewTypSouboru;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnStorno;

		private System.ComponentModel.Container components = null;

		public frmTypSouboru()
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

		/// <summary>
		/// Tags use the same strings that frmProjekt.PriraditKomponentu switches on. This list has
		/// no surovinadetail entry.
		/// </summary>
		private void PridatTyp(string nazev, string typ)
		{
			ListViewItem polozka = new ListViewItem(nazev);
			polozka.Tag = typ;
			this.listViewTypSouboru.Items.Add(polozka);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.listViewTypSouboru = new System.Windows.Forms.ListView();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnStorno = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listViewTypSouboru
			// 
			this.listViewTypSouboru.FullRowSelect = true;
			this.listViewTypSouboru.HideSelection = false;
			this.listViewTypSouboru.Location = new System.Drawing.Point(16, 16);
			this.listViewTypSouboru.MultiSelect = false;
			this.listViewTypSouboru.Name = "listViewTypSouboru";
			this.listViewTypSouboru.Size = new System.Drawing.Size(296, 160);
			this.listViewTypSouboru.TabIndex = 0;
			this.listViewTypSouboru.View = System.Windows.Forms.View.List;
			this.listViewTypSouboru.DoubleClick += new System.EventHandler(this.btnOK_Click);
			this.PridatTyp("pilařská surovina", "surovina");
			this.PridatTyp("řezivo pro optimalizaci", "rezivo");
			this.PridatTyp("technologie pořezu", "technologie");
			this.PridatTyp("řezivo pro optimalizaci třídění výřezů", "rezivoT");
			this.PridatTyp("ceník řeziva", "cenik");
			this.PridatTyp("nadměrky", "nadmerky");
			this.PridatTyp("šířky bočního řeziva", "sirky");
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.GhostWhite;
			this.btnOK.Location = new System.Drawing.Point(152, 192);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnStorno
			// 
			this.btnStorno.BackColor = System.Drawing.Color.GhostWhite;
			this.btnStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnStorno.Location = new System.Drawing.Point(237, 192);
			this.btnStorno.Name = "btnStorno";
			this.btnStorno.Size = new System.Drawing.Size(75, 24);
			this.btnStorno.TabIndex = 2;
			this.btnStorno.Text = "Storno";
			// 
			// frmTypSouboru
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightGray;
			this.CancelButton = this.btnStorno;
			this.ClientSize = new System.Drawing.Size(328, 232);
			this.Controls.Add(this.btnStorno);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.listViewTypSouboru);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmTypSouboru";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Typ komponenty projektu";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// A double click on empty space also reaches this handler and shows the message.
			if (this.listViewTypSouboru.SelectedItems.Count == 0)
			{
				MessageBox.Show(this, "Vyberte typ komponenty projektu !", "Chybějící údaj", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
