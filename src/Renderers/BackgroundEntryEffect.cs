/*
 * A plain Entry subtype, giving platform renderers a distinct type to target.
 */
using Xamarin.Forms;

namespace Melretix.Renderers
{
    public class BackgroundEntryEffect : Entry
    {
        public BackgroundEntryEffect()
        {
            
        }
    }
}
