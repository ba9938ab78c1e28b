/*
 * One reports-menu entry; Total is a string, so any amount formatting happens before assignment.
 */
using System;

namespace Melretix.Models
{
    public class ListMenuReportsOptions
    {
        public Int32 Id { get; set; }
        public string Image { get; set; }
        public string Total { get; set; }
        public string ReportName { get; set; }
        public string Url { get; set; }

        public ListMenuReportsOptions() { }
    }
}
