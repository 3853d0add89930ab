/*
 * Main window that rolls three series of values with Caratteristica.Serie and shows each one as
 * space-separated numbers in a read-only box. Every button and menu click reaches one Premi
 * handler, which tells controls apart by their Name. The Genera button and the File menu share the
 * same generate and reset logic, and the button's current text decides which one runs. The Abilita
 * overloads hold the enabled and read-only rules, and NomiForm reapplies the labels from Stringhe
 * after a language is chosen.
 */
using System;
using System.Windows.Forms;
using Zalmevo.GDR.DeD.DeD35;

namespace Zalmevo.GeneraCaratteristiche
{
	#region frmMain
	public class frmMain : Form
	{
		#region attributi
		#region attributi privati
		private System.Windows.Forms.GroupBox grpSerie;
		private System.Windows.Forms.TextBox txtSerie1;
		private System.Windows.Forms.Button btnGeneraSerie;
		private System.Windows.Forms.NumericUpDown nmrD6;
		private System.Windows.Forms.Label lblD6;
		private System.Windows.Forms.Button btnTiraSerie3;
		private System.Windows.Forms.Button btnTiraSerie2;
		private System.Windows.Forms.Button btnTiraSerie1;
		private System.Windows.Forms.TextBox txtSerie3;
		private System.Windows.Forms.TextBox txtSerie2;
		private System.Windows.Forms.MenuStrip stripMenu;
		private System.Windows.Forms.ToolStripMenuItem menuFile;
		/// <summary>
		/// Used as a menu item whose drop-down entries are languages; each entry's Text is passed
		/// to Stringhe.Carica as the language key.
		/// </summary>
		private TraduzioniBase menuTraduzioni;
		private System.Windows.Forms.ToolStripMenuItem fileGenera;
		private System.Windows.Forms.ToolStripMenuItem fileReset;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem fileChiudi;
		/// <summary>
		/// Variabile di progettazione necessaria.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion;
		#endregion;

		#region metodi
		#region metodi costruttori
		public frmMain()
		{
			this.InitializeComponent();
			this.Eventi();
		}//frmMain
		#endregion;

		#region metodi privati
		/// <summary>
		/// Must run after InitializeComponent, because it subscribes to controls the designer
		/// creates. The foreach casts every drop-down item of menuTraduzioni to ToolStripMenuItem,
		/// so all entries must be of that type.
		/// </summary>
		private void Eventi()
		{
			this.Load += new EventHandler(this.Carica);

			this.btnGeneraSerie.Click += new EventHandler(this.Premi);
			this.btnTiraSerie1.Click += new EventHandler(this.Premi);
			this.btnTiraSerie2.Click += new EventHandler(this.Premi);
			this.btnTiraSerie3.Click += new EventHandler(this.Premi);
			this.fileChiudi.Click += new EventHandler(this.Premi);
			this.fileGenera.Click += new EventHandler(this.Premi);
			this.fileReset.Click += new EventHandler(this.Premi);

			foreach (ToolStripMenuItem item in this.menuTraduzioni.DropDownItems)
			{
				if (!(item is null))
					item.Click += new EventHandler(this.Premi);
			}//foreach
		}//void

		/// <summary>
		/// Acts only when the event comes from this form. It applies the translated labels first
		/// and then clears the series, so the Genera button ends up showing the Genera text.
		/// </summary>
		private void Carica(object sender, EventArgs e)
		{
			if (sender is Control)
			{
				if (sender is Form)
				{
					if (sender is frmMain)
					{
						this.NomiForm();
						this.Reset();
					}//if-else
				}//if-else
			}//if
		}//EventHandler

		/// <summary>
		/// ToolStripMenuItem is not a Control, so button clicks and menu clicks reach different
		/// overloads; any other sender is ignored.
		/// </summary>
		private void Premi(object sender, EventArgs e)
		{
			if (sender is Control)
				this.Premi((Control)sender);
			else if (sender is ToolStripMenuItem)
				this.Premi((ToolStripMenuItem)sender);
		}//EventHandler

		/// <summary>
		/// Text boxes go to their own overload. btnGeneraSerie and nmrD6 stay enabled whatever is
		/// passed, and every other control is enabled exactly when abilita is true.
		/// </summary>
		private void Abilita(Control sender, bool abilita)
		{
			if (!(sender is null))
			{
				if (sender is TextBox)
					this.Abilita((TextBox)sender, abilita);
				else if (sender.Name == this.btnGeneraSerie.Name || sender.Name == this.nmrD6.Name)
					sender.Enabled = true;
				else
				{
					sender.Enabled = false;

					if (abilita)
						sender.Enabled = true;
				}//if-else
			}//if
		}//void

		/// <summary>
		/// The three series boxes always stay read-only, so rolled values can't be typed over; any
		/// other box is read-only exactly when abilita is true.
		/// </summary>
		private void Abilita(TextBox sender, bool abilita)
		{
			if (!(sender is null))
			{
				if (sender.Name == this.txtSerie1.Name || sender.Name == this.txtSerie2.Name || sender.Name == this.txtSerie3.Name)
					sender.ReadOnly = true;
				else
				{
					sender.ReadOnly = false;

					if (abilita)
						sender.ReadOnly = true;
				}//if-else
			}//if
		}//void

		/// <summary>
		/// The File and language menus, Reset and Chiudi are always enabled. With abilita true,
		/// Genera is enabled only while at least one series box is empty, so after a reset, when
		/// all three boxes are empty, it becomes enabled.
		/// </summary>
		private void Abilita(ToolStripMenuItem sender, bool abilita)
		{
			if (!(sender is null))
			{
				if (sender.Name == this.menuFile.Name || sender.Name == this.menuTraduzioni.Name || sender.Name == this.fileReset.Name || sender.Name == this.fileChiudi.Name)
					sender.Enabled = true;
				else
				{
					sender.Enabled = false;

					if (abilita)
					{
						if (sender.Name == this.fileGenera.Name)
							sender.Enabled = string.IsNullOrEmpty(this.txtSerie1.Text) || string.IsNullOrEmpty(this.txtSerie2.Text) || string.IsNullOrEmpty(this.txtSerie3.Text);
						else
							sender.Enabled = true;
					}//if
				}//if-else
			}//if
		}//void

		/// <summary>
		/// Caches sGenera and sTira because several controls share them. This must run again after
		/// Stringhe.Carica; otherwise btnGeneraSerie keeps the old language's text and Premi would
		/// match neither sGenera nor sReset.
		/// </summary>
		private void NomiForm()
		{
			Stringhe vStringhe = Stringhe.Istanza;
			string sGenera = vStringhe.sGenera;
			string sTira = vStringhe.sTira;

			this.Text = vStringhe.sGeneraSerie;
			this.menuFile.Text = vStringhe.sFile;
			this.fileChiudi.Text = vStringhe.sChiudi;
			this.lblD6.Text = vStringhe.sD6;
			// Filled series mean the button is in its Reset state.
			this.btnGeneraSerie.Text = string.IsNullOrEmpty(this.txtSerie1.Text) ? sGenera : vStringhe.sReset;
			this.fileGenera.Text = sGenera;
			this.fileReset.Text = vStringhe.sReset;

			this.grpSerie.Text = vStringhe.sSerie;
			this.btnTiraSerie1.Text = sTira;
			this.btnTiraSerie2.Text = sTira;
			this.btnTiraSerie3.Text = sTira;

			this.menuTraduzioni.Text = vStringhe.sTraduzioni;
		}//void

		/// <summary>
		/// Clears the series before re-enabling Genera; the order matters because Abilita checks
		/// whether the boxes are empty.
		/// </summary>
		private void Reset()
		{
			this.Reset(this.grpSerie);
			this.Abilita(this.fileGenera, true);
		}//void

		private void Reset(TextBox sender)
		{
			if (!(sender is null))
				sender.Clear();
		}//void

		/// <summary>
		/// Only grpSerie is handled. It restores the Genera text, so the next click on
		/// btnGeneraSerie generates, and it disables the three Tira buttons until new series exist.
		/// </summary>
		private void Reset(GroupBox sender)
		{
			if (!(sender is null))
			{
				if (sender.Name == this.grpSerie.Name)
				{
					this.Reset(this.txtSerie1);
					this.Reset(txtSerie2);
					this.Reset(txtSerie3);

					this.btnGeneraSerie.Text = Stringhe.Istanza.sGenera;

					Abilita(this.btnTiraSerie1, false);
					Abilita(this.btnTiraSerie2, false);
					Abilita(this.btnTiraSerie3, false);
				}//if
			}//if
		}//void

		/// <summary>
		/// btnGeneraSerie works as a two-state toggle, chosen by comparing its Text with the
		/// current translated strings.
		/// </summary>
		private void Premi(Control sender)
		{
			if (!(sender is null))
			{
				if (sender.Name == this.btnGeneraSerie.Name)
				{
					Stringhe vStringhe = Stringhe.Istanza;

					if (sender.Text == vStringhe.sGenera)
						this.Premi(this.fileGenera);
					else if (sender.Text == vStringhe.sReset)
						this.Premi(this.fileReset);
				}//if
				else if (sender.Name == this.btnTiraSerie1.Name || sender.Name == this.btnTiraSerie2.Name || sender.Name == this.btnTiraSerie3.Name)
				{
					// Maps the Tira button to its own box and rolls just that series again with
					// the nmrD6 value. It then disables all three Tira buttons, so only one series
					// can be rerolled per generation.
					TextBox vTextBox = null;

					if (sender.Name == this.btnTiraSerie1.Name)
						vTextBox = this.txtSerie1;
					else if (sender.Name == this.btnTiraSerie2.Name)
						vTextBox = this.txtSerie2;
					else if (sender.Name == this.btnTiraSerie3.Name)
						vTextBox = this.txtSerie3;

					if (!(vTextBox is null))
					{
						this.Reset(vTextBox);
						int[] serie = Caratteristica.Serie((int)this.nmrD6.Value);

						// Each value is followed by a space, so the values 12, 9 and 15 show as
						// "12 9 15 ".
						foreach (int val in serie)
							vTextBox.AppendText(val.ToString() + " ");

						Abilita(this.btnTiraSerie1, false);
						Abilita(this.btnTiraSerie2, false);
						Abilita(this.btnTiraSerie3, false);
					}//if
				}//if
			}//if
		}//void

		/// <summary>
		/// Matches by Name; any item other than Chiudi, Genera or Reset is treated as a language
		/// entry.
		/// </summary>
		private void Premi(ToolStripMenuItem sender)
		{
			if (!(sender is null))
			{
				if (sender.Name == this.fileChiudi.Name)
					this.Close();
				else if (sender.Name == this.fileGenera.Name)
				{
					this.Reset(this.txtSerie1);
					this.Reset(txtSerie2);
					this.Reset(txtSerie3);

					// The designer limits nmrD6 to 3 to 5, default 4, and the same count is used
					// for all three independent calls.
					int d6 = (int)this.nmrD6.Value;
					int[] serie = Caratteristica.Serie(d6);

					foreach (int val in serie)
						this.txtSerie1.AppendText(val.ToString() + " ");

					serie = Caratteristica.Serie(d6);

					foreach (int val in serie)
						this.txtSerie2.AppendText(val.ToString() + " ");

					serie = Caratteristica.Serie(d6);

					foreach (int val in serie)
						this.txtSerie3.AppendText(val.ToString() + " ");

					// After generation the Tira buttons allow one reroll, the big button switches
					// to Reset, and the Genera menu entry is disabled.
					Abilita(this.btnTiraSerie1, true);
					Abilita(this.btnTiraSerie2, true);
					Abilita(this.btnTiraSerie3, true);
					this.btnGeneraSerie.Text = Stringhe.Istanza.sReset;
					Abilita(this.fileGenera, false);
				}//if
				else if (sender.Name == this.fileReset.Name)
				{
					this.Reset(this.grpSerie);
					this.Abilita(this.fileGenera, true);
				}//if
				else
				{
					// Finds the clicked entry among the language items, loads that language by the
					// entry's Text and relabels the form; break stops at the first match.
					foreach (ToolStripMenuItem traduzione in this.menuTraduzioni.DropDownItems)
					{
						if (!(traduzione is null))
						{
							if (traduzione.Name == sender.Name)
							{
								Stringhe.Istanza.Carica(traduzione.Text);
								this.NomiForm();
								break;
							}//if
						}//if
					}//foreach
				}//if
			}//if
		}//void
		#endregion;
		#endregion;

		#region logica generata dalle form
		/// <summary>
		/// Disposizione clean-up delle risorse in uso.
		/// </summary>
		/// <param name="disposing">true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Codice generato da Progettazione Windows Form
		/// <summary>
		/// Metodo necessario per il supporto della finestra di progettazione. Non modificare
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpSerie = new System.Windows.Forms.GroupBox();
			this.lblD6 = new System.Windows.Forms.Label();
			this.btnTiraSerie3 = new System.Windows.Forms.Button();
			this.btnTiraSerie2 = new System.Windows.Forms.Button();
			this.btnTiraSerie1 = new System.Windows.Forms.Button();
			this.nmrD6 = new System.Windows.Forms.NumericUpDown();
			this.txtSerie3 = new System.Windows.Forms.TextBox();
			this.btnGeneraSerie = new System.Windows.Forms.Button();
			this.txtSerie2 = new System.Windows.Forms.TextBox();
			this.txtSerie1 = new System.Windows.Forms.TextBox();
			this.stripMenu = new System.Windows.Forms.MenuStrip();
			this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuTraduzioni = new TraduzioniBase();
			this.fileGenera = new System.Windows.Forms.ToolStripMenuItem();
			this.fileReset = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.fileChiudi = new System.Windows.Forms.ToolStripMenuItem();
			this.grpSerie.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nmrD6)).BeginInit();
			this.stripMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpSerie
			// 
			this.grpSerie.Controls.Add(this.lblD6);
			this.grpSerie.Controls.Add(this.btnTiraSerie3);
			this.grpSerie.Controls.Add(this.btnTiraSerie2);
			this.grpSerie.Controls.Add(this.btnTiraSerie1);
			this.grpSerie.Controls.Add(this.nmrD6);
			this.grpSerie.Controls.Add(this.txtSerie3);
			this.grpSerie.Controls.Add(this.btnGeneraSerie);
			this.grpSerie.Controls.Add(this.txtSerie2);
			this.grpSerie.Controls.Add(this.txtSerie1);
			this.grpSerie.Location = new System.Drawing.Point(12, 27);
			this.grpSerie.Name = "grpSerie";
			this.grpSerie.Size = new System.Drawing.Size(257, 132);
			this.grpSerie.TabIndex = 0;
			this.grpSerie.TabStop = false;
			this.grpSerie.Text = "Serie";
			// 
			// lblD6
			// 
			this.lblD6.AutoSize = true;
			this.lblD6.Location = new System.Drawing.Point(232, 102);
			this.lblD6.Name = "lblD6";
			this.lblD6.Size = new System.Drawing.Size(19, 13);
			this.lblD6.TabIndex = 1;
			this.lblD6.Text = "d6";
			// 
			// btnTiraSerie3
			// 
			this.btnTiraSerie3.Enabled = false;
			this.btnTiraSerie3.Location = new System.Drawing.Point(183, 71);
			this.btnTiraSerie3.Name = "btnTiraSerie3";
			this.btnTiraSerie3.Size = new System.Drawing.Size(68, 20);
			this.btnTiraSerie3.TabIndex = 6;
			this.btnTiraSerie3.Text = "Tira";
			this.btnTiraSerie3.UseVisualStyleBackColor = true;
			// 
			// btnTiraSerie2
			// 
			this.btnTiraSerie2.Enabled = false;
			this.btnTiraSerie2.Location = new System.Drawing.Point(183, 45);
			this.btnTiraSerie2.Name = "btnTiraSerie2";
			this.btnTiraSerie2.Size = new System.Drawing.Size(68, 20);
			this.btnTiraSerie2.TabIndex = 5;
			this.btnTiraSerie2.Text = "Tira";
			this.btnTiraSerie2.UseVisualStyleBackColor = true;
			// 
			// btnTiraSerie1
			// 
			this.btnTiraSerie1.Enabled = false;
			this.btnTiraSerie1.Location = new System.Drawing.Point(183, 19);
			this.btnTiraSerie1.Name = "btnTiraSerie1";
			this.btnTiraSerie1.Size = new System.Drawing.Size(68, 20);
			this.btnTiraSerie1.TabIndex = 4;
			this.btnTiraSerie1.Text = "Tira";
			this.btnTiraSerie1.UseVisualStyleBackColor = true;
			// 
			// nmrD6
			// 
			this.nmrD6.Location = new System.Drawing.Point(183, 100);
			this.nmrD6.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.nmrD6.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.nmrD6.Name = "nmrD6";
			this.nmrD6.Size = new System.Drawing.Size(43, 20);
			this.nmrD6.TabIndex = 3;
			this.nmrD6.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
			// 
			// txtSerie3
			// 
			this.txtSerie3.Location = new System.Drawing.Point(6, 71);
			this.txtSerie3.Name = "txtSerie3";
			this.txtSerie3.ReadOnly = true;
			this.txtSerie3.Size = new System.Drawing.Size(171, 20);
			this.txtSerie3.TabIndex = 3;
			// 
			// btnGeneraSerie
			// 
			this.btnGeneraSerie.Location = new System.Drawing.Point(6, 97);
			this.btnGeneraSerie.Name = "btnGeneraSerie";
			this.btnGeneraSerie.Size = new System.Drawing.Size(171, 23);
			this.btnGeneraSerie.TabIndex = 2;
			this.btnGeneraSerie.Text = "Genera";
			this.btnGeneraSerie.UseVisualStyleBackColor = true;
			// 
			// txtSerie2
			// 
			this.txtSerie2.Location = new System.Drawing.Point(6, 45);
			this.txtSerie2.Name = "txtSerie2";
			this.txtSerie2.ReadOnly = true;
			this.txtSerie2.Size = new System.Drawing.Size(171, 20);
			this.txtSerie2.TabIndex = 2;
			// 
			// txtSerie1
			// 
			this.txtSerie1.Location = new System.Drawing.Point(6, 19);
			this.txtSerie1.Name = "txtSerie1";
			this.txtSerie1.ReadOnly = true;
			this.txtSerie1.Size = new System.Drawing.Size(171, 20);
			this.txtSerie1.TabIndex = 1;
			// 
			// stripMenu
			// 
			this.stripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuTraduzioni});
			this.stripMenu.Location = new System.Drawing.Point(0, 0);
			this.stripMenu.Name = "stripMenu";
			this.stripMenu.Size = new System.Drawing.Size(281, 24);
			this.stripMenu.TabIndex = 1;
			this.stripMenu.Text = "menuStrip1";
			// 
			// menuFile
			// 
			this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileGenera,
            this.fileReset,
            this.toolStripSeparator1,
            this.fileChiudi});
			this.menuFile.Name = "menuFile";
			this.menuFile.Size = new System.Drawing.Size(37, 20);
			this.menuFile.Text = "File";
			// 
			// menuTraduzioni
			// 
			this.menuTraduzioni.Name = "menuTraduzioni";
			this.menuTraduzioni.Size = new System.Drawing.Size(73, 20);
			this.menuTraduzioni.Text = "Traduzioni";
			// 
			// fileGenera
			// 
			this.fileGenera.Name = "fileGenera";
			this.fileGenera.Size = new System.Drawing.Size(180, 22);
			this.fileGenera.Text = "Genera";
			// 
			// fileReset
			// 
			this.fileReset.Name = "fileReset";
			this.fileReset.Size = new System.Drawing.Size(180, 22);
			this.fileReset.Text = "Reset";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(177, 6);
			// 
			// fileChiudi
			// 
			this.fileChiudi.Name = "fileChiudi";
			this.fileChiudi.Size = new System.Drawing.Size(180, 22);
			this.fileChiudi.Text = "Chiudi";
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(281, 169);
			this.Controls.Add(this.grpSerie);
			this.Controls.Add(this.stripMenu);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MainMenuStrip = this.stripMenu;
			this.MaximizeBox = false;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Generatore di serie";
			this.grpSerie.ResumeLayout(false);
			this.grpSerie.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nmrD6)).EndInit();
			this.stripMenu.ResumeLayout(false);
			this.stripMenu.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion;
		#endregion;
	}//frmMain
	#endregion;
}//Zalmevo.GeneraCaratteristiche
