/*
 * Describes one menu entry: numeric Id, an image, Etiqueta text and a target Url.
 */
using System;

namespace Melretix.Models
{
    public class ListMenuOptions
    {
        public Int32 Id { get; set; }
        public string Image { get; set; }
        public string Etiqueta { get; set; }
        public string Url { get; set; }

        public ListMenuOptions() { }
    }
}
