/*
 * Keeps a shared static list of open linked forms, prunes disposed ones, and disposes a form when
 * it is removed.
 */
using Avform;
using Parametre;
using System.Collections.Generic;
using VegaGecko64;

namespace Browse
{
    public abstract class Fiches
    {
        public static List<IFormLier> FicheEncours = new List<IFormLier>();
        public static void ControlList()
        {
            // The index advances only when nothing is removed, because RemoveAt shifts the next
            // item into slot i.
            for (int i = 0; i < FicheEncours.Count;)
            {
                if (FicheEncours[i].IsDisposed)
                    FicheEncours.RemoveAt(i);
                else
                    i++;
            }
        }
        public static void Add(IFormLier IFormLier)
        {
            FicheEncours.Add(IFormLier);
        }
        public static void Remove(IFormLier IFormLier)
        {
            // Forms not in the list are left untouched and are not disposed.
            if (FicheEncours.Contains(IFormLier))
            {
                FicheEncours.Remove(IFormLier);
                if (!IFormLier.IsDisposed)
                    IFormLier.Dispose();
            }
        }
    }
}
