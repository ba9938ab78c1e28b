/*
 * One label: a numeric ID, a name and its text value.
 */
using System;

namespace Melretix.Models
{
    public class LabelValues
    {
        public Int32 Label_ID { get; set; }
        public string Label_Name { get; set; }
        public string Label_Value { get; set; }
    }
}
