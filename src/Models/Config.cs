/*
 * Holds one applicative setting's ID, name, key and value as strings; internal to the assembly.
 */
namespace Melretix.Models
{
    class Config
    {
        public string Applicative_ID { get; set; }
        public string Applicative_Name { get; set; }
        public string Applicative_Key { get; set; }
        public string Applicative_Value { get; set; }
    }
}
