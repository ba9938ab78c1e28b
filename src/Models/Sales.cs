/*
 * One sales entry: client ID and alias, amounts, credit and brand name, all strings, so parse
 * before any arithmetic.
 */
namespace Melretix.Models
{
    public class Sales
    {
        public Sales()
        {
        }

        public string Client_id { get; set; }
        public string Client_alias { get; set; }
        public string amount { get; set; }
        public string internal_amount { get; set; }
        public string CO_Credit { get; set; }
        public string Brand_Name { get; set; }
    }
}
