/*
 * One selectable language: a numeric ID paired with its name.
 */
using System;

namespace Melretix.Models
{
    public class LanguageValue
    {
        public Int32 LanguageID { get; set; }
        public string LanguageName { get; set; }
    }
}
