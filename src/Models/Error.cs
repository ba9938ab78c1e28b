/*
 * Holds an error's numeric ID plus its code, name and description text.
 */
using System;

namespace Melretix.Models
{
   public class Error
    {
        public Int32 Error_ID { get; set; }
        public string Error_Code { get; set; }
        public string Error_Name { get; set; }
        public string Error_Description { get; set; }
    }
}
