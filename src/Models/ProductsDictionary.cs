/*
 * Groups products under an integer key, one list per key.
 */
using System;
using System.Collections.Generic;

namespace Melretix.Models
{
    public class ProductsDictionary
    {
        public Int32 Key { get; set; }
        public List<ProductsDicValueResponse> Value { get; set; }
    }
}
