/*
 * Holds language entries in a public field, null until assigned.
 */
using System.Collections.Generic;

namespace Melretix.Models
{
    public class Languages
    {
        public List<LanguageValue> languages;

    }
}
