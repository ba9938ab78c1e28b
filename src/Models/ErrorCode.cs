/*
 * Same four fields as Error: a numeric ID plus code, name and description.
 */
using System;

namespace Melretix.Models
{
  public class ErrorCode
    {
        public Int32 Error_ID { get; set; }
        public string Error_Code { get; set; }
        public string Error_Name { get; set; }
        public string Error_Description { get; set; }
    }
}
