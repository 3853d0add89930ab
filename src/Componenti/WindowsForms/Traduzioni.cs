/*
 * A menu item whose drop-down lists one entry per language key held by TraduzioniBase.Istanza;
 * clicking an entry asks TraduzioniBase to load that language. Every constructor reaches Reset
 * through this(), so the entries exist before Text, Image or Name are applied.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zalmevo.Componenti.WindowsForms
{
    public class Traduzioni : ToolStripMenuItem
    {
        /// <summary>
        /// Prefixes "menu" to the given word; a null or empty word throws.
        /// </summary>
        private static string Menu(string tipo) => eMenu + (string.IsNullOrEmpty(tipo) ? throw new ArgumentNullException(nameof(tipo)) : tipo);

        private const string eLingua = "Lingua";
        private const string eMenu = "menu";
        private const string eTraduzioni = "Traduzioni";

        public Traduzioni() => this.Reset();
        public Traduzioni(string text):
            this()
        {
            // Null or empty text becomes an empty string.
            this.Text = string.IsNullOrEmpty(text) ? string.Empty : text;
        }
        public Traduzioni(Image image):
            this()
        {
            // A null image leaves the item's current image in place.
            if(image != null)
            {
                this.Image = image;
            }
        }
        public Traduzioni(string text, Image image):
            this()
        {
            this.Text = string.IsNullOrEmpty(text) ? string.Empty : text;

            if (image != null)
            {
                this.Image = image;
            }
        }
        /// <summary>
        /// A null or empty name becomes an empty string after text and image are applied.
        /// </summary>
        public Traduzioni(string text, Image image, string name):
            this(text, image) => this.Name = string.IsNullOrEmpty(name) ? string.Empty : name;
        
        /// <summary>
        /// Clears the drop-down first, so calling it again after the translations change rebuilds
        /// the list without duplicates. Each entry's text is the language key and its name is
        /// "menuLingua" followed by the key.
        /// </summary>
        public void Reset()
        {
            this.DropDownItems.Clear();
            foreach (string sTemp0 in TraduzioniBase.Istanza.Traduzioni.Keys)
            {
                if (!string.IsNullOrEmpty(sTemp0))
                {
                    ToolStripMenuItem lingua = new ToolStripMenuItem(sTemp0);
                    lingua.Name = Menu(eLingua) + sTemp0;
                    lingua.Click += Premi;
                    this.DropDownItems.Add(lingua);
                }
            }
        }

        public void Premi(object sender, EventArgs e)
        {
            if(sender != null)
            {
                ToolStripMenuItem premuto = sender as ToolStripMenuItem;

                if(premuto != null)
                {
                    // Only items whose owner item has this item's name load a language, so
                    // handlers attached elsewhere do nothing.
                    if(premuto.OwnerItem.Name == this.Name)
                    {
                        // The entry's text is the language key, since Reset builds each entry from
                        // its key.
                        TraduzioniBase.Istanza.Carica(premuto.Text);
                    }
                }
            }
        }
    }
}
