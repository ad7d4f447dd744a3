using System.Windows.Forms;
using Avform;

namespace Browse
{
    /// <summary>
    /// Browse screen: shows the rows it is given, sorted only when DoitOnTrier says so.
    /// </summary>
    public class Browse : Form, IFormLier
    {
        public ListBox Lignes = new ListBox();

        public Browse()
        {
            Controls.Add(Lignes);
        }

        public virtual bool DoitOnTrier()
        {
            return false;
        }

        public void Charger(string[] Valeurs)
        {
            Lignes.Sorted = DoitOnTrier();
            Lignes.Items.Clear();
            Lignes.Items.AddRange(Valeurs);
        }
    }
}
