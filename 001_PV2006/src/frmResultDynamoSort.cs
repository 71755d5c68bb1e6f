/*
 * Read-only window showing the result of the raw-material sorting optimisation. On Load it turns
 * each dynsort entry in DynSort into one tab-separated row under a two-line header, then adds a
 * line with the summed volume. DynSort and DruhOptimalizace must be set before the form is shown,
 * because Load reads them only once and a null DynSort throws there.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using VeltaLia;

namespace PV2004
{
	/// <summary>
	/// vysledek vypoctu optimalniho trideni suroviny (skupiny cepu a rezivo skupiny)
	/// </summary>
	public class frmResultDynamoSort : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblNazev;
		private System.Windows.Forms.ListBox listBoxNadpis;
		private System.Windows.Forms.ListBox listBoxVysledek;

		private string druhoptimalizace = "";
		/// <summary>
		/// Appended straight after the fixed window title, with no separator added.
		/// </summary>
		public string DruhOptimalizace { get { return druhoptimalizace; } set { druhoptimalizace = value; } }
		public ArrayList DynSort;

		private System.ComponentModel.Container components = null;

		public frmResultDynamoSort()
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
			this.listBoxNadpis = new System.Windows.Forms.ListBox();
			this.listBoxVysledek = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// lblNazev
			// 
			this.lblNazev.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblNazev.Location = new System.Drawing.Point(24, 0);
			this.lblNazev.Name = "lblNazev";
			this.lblNazev.Size = new System.Drawing.Size(472, 32);
			this.lblNazev.TabIndex = 0;
			this.lblNazev.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// listBoxNadpis
			// 
			this.listBoxNadpis.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listBoxNadpis.ForeColor = System.Drawing.Color.Navy;
			this.listBoxNadpis.Location = new System.Drawing.Point(24, 40);
			this.listBoxNadpis.Name = "listBoxNadpis";
			this.listBoxNadpis.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.listBoxNadpis.Size = new System.Drawing.Size(472, 39);
			this.listBoxNadpis.TabIndex = 1;
			this.listBoxNadpis.UseTabStops = true;
			// 
			// listBoxVysledek
			// 
			this.listBoxVysledek.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listBoxVysledek.ForeColor = System.Drawing.Color.Navy;
			this.listBoxVysledek.Location = new System.Drawing.Point(24, 88);
			this.listBoxVysledek.Name = "listBoxVysledek";
			this.listBoxVysledek.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.listBoxVysledek.Size = new System.Drawing.Size(472, 169);
			this.listBoxVysledek.TabIndex = 2;
			this.listBoxVysledek.UseTabStops = true;
			// 
			// frmResultDynamoSort
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(514, 280);
			this.Controls.Add(this.listBoxVysledek);
			this.Controls.Add(this.listBoxNadpis);
			this.Controls.Add(this.lblNazev);
			this.ForeColor = System.Drawing.Color.Navy;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmResultDynamoSort";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Optimální třídění suroviny";
			this.Load += new System.EventHandler(this.frmResultDynamoSort_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmResultDynamoSort_Load(object sender, System.EventArgs e)
		{
			this.Text = "Optimální třídění suroviny" + druhoptimalizace;
			lblNazev.Text = "Skupiny třídění pilařských výřezů a jejich řezivo";
			listBoxNadpis.Items.Add("čep od\tčep do\tobjem\t\třezivo střed\tvýtěž střed\tvýtěž celkem");
			listBoxNadpis.Items.Add("  (cm)\t  (cm)\t (plm)\t\t  (mm)\t\t   (%)\t\t   (%)");

			double plm = 0;
			for (int i = 0; i < DynSort.Count; i++)
			{
				dynsort ds = (dynsort)DynSort[i];
				string str = string.Format("{0:0}\t{1:0}\t{2:0.00}\t\t", ds.mincep, ds.maxcep, ds.plm);
				// A thickness of -1 marks a group without lumber. Its yields are not printed, but
				// its volume still counts in the total.
				if (ds.tloustka == -1)
					str += "bez řeziva";
				else
					str += string.Format("{0:0} x {1:0}\t\t{2:0.00}\t\t{3:0.00}", ds.tloustka, ds.sirka, 100 * ds.vytez_stred, 100 * ds.vytez_celkem);
				listBoxVysledek.Items.Add(str);
				plm += ds.plm;
			}
			listBoxVysledek.Items.Add("");
			listBoxVysledek.Items.Add(string.Format("celkem:\t\t{0:0.00}", plm));
		}
	}
}
