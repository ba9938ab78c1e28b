/*
 * Models a fixed set of sub-product kinds as a class-based enumeration. Each public static
 * readonly field is one instance carrying an integer code and a Display attribute with a readable
 * name. Lookups use reflection: ToString finds the field whose instance has the same code and
 * returns the field's name, ToString("Attribute") returns that field's Display name, and ToList
 * returns every instance. The private constructor blocks outside creation, so these fields are the
 * only instances, and every public field must be of this type for the casts in the reflective
 * methods to succeed.
 */
namespace Melretix.Models
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Reflection;

    public sealed class SubProductTypes
    {
        [System.ComponentModel.DataAnnotations.Display(Name = "Tiempo Aire")]
        public static readonly SubProductTypes TAE = new SubProductTypes(1);

        [System.ComponentModel.DataAnnotations.Display(Name = "Pago de Servicios")]
        public static readonly SubProductTypes PagoDeServicios = new SubProductTypes(2);

        [System.ComponentModel.DataAnnotations.Display(Name = "Caic")]
        public static readonly SubProductTypes Caic = new SubProductTypes(3);

        [System.ComponentModel.DataAnnotations.Display(Name = "Bonita")]
        public static readonly SubProductTypes BonitaCard = new SubProductTypes(4);

        [System.ComponentModel.DataAnnotations.Display(Name = "Redes de Peaje")]
        public static readonly SubProductTypes RedesDePeaje = new SubProductTypes(5);

        [System.ComponentModel.DataAnnotations.Display(Name = "ReportLottery")]
        public static readonly SubProductTypes Loteria = new SubProductTypes(6);

        /// <summary>
        /// Codes are neither in declaration order nor contiguous: PoniPin is 11 while Todito below
        /// is 8, and 7, 9, 10, 15–17, 19 and 21 have no instance.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Poni Pin Envio de Dinero Nacional")]
        public static readonly SubProductTypes PoniPin = new SubProductTypes(11);

        [System.ComponentModel.DataAnnotations.Display(Name = "Todito Cash")]
        public static readonly SubProductTypes Todito = new SubProductTypes(8);

        [System.ComponentModel.DataAnnotations.Display(Name = "Micro Asistencias")]
        public static readonly SubProductTypes AmericanAssit = new SubProductTypes(13);

        [System.ComponentModel.DataAnnotations.Display(Name = "Pines Electrónicos")]
        public static readonly SubProductTypes Zuggy = new SubProductTypes(14);

        /// <summary>
        /// Empty display name, so ToString("Attribute") returns an empty string for ACE and for
        /// Datos.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "")]
        public static readonly SubProductTypes ACE = new SubProductTypes(12);

        [System.ComponentModel.DataAnnotations.Display(Name = "")]
        public static readonly SubProductTypes Datos = new SubProductTypes(18);

        /// <summary>
        /// Same display text as PagoDeServicios (code 2) but code 20, so the display name alone
        /// cannot tell the two apart.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Pago de Servicios")]
        public static readonly SubProductTypes PagoDeServiciosElektra = new SubProductTypes(20);

        [System.ComponentModel.DataAnnotations.Display(Name = "Toka Cash In")]
        public static readonly SubProductTypes TokaCashIn = new SubProductTypes(22);

        [System.ComponentModel.DataAnnotations.Display(Name = "Toka Cash Out")]
        public static readonly SubProductTypes TokaCashOut = new SubProductTypes(23);

        /// <summary>
        /// Private instance field, so GetFields() without binding flags, which returns only public
        /// fields, leaves it out of the scans below.
        /// </summary>
        private readonly int value;
        private SubProductTypes(int value)
        {
            this.value = value;
        }
        /// <summary>
        /// Returns the raw code, e.g. Zuggy.ToInt() is 14.
        /// </summary>
        public int ToInt()
        {
            return this.value;
        }
        /// <summary>
        /// Scans public fields for the one whose instance has this code and returns its name, e.g.
        /// code 14 gives "Zuggy". All codes are distinct, so one field matches; a duplicate code
        /// would return whichever field GetFields lists first, an order the runtime does not
        /// guarantee.
        /// </summary>
        public override string ToString()
        {
            var fields = typeof(SubProductTypes).GetFields();
            return fields
                .Where(f => this.value == ((SubProductTypes)f.GetValue(null)).value)
                .Select(f => f.Name).FirstOrDefault();
        }
        public string ToString(string type)
        {
            // Exact, case-sensitive match: "attribute" or any other text falls through to the
            // field-name form.
            if(type == "Attribute")
            {
                var fields = typeof(SubProductTypes).GetFields();
                var field = fields
                                    .Where(f => this.value == ((SubProductTypes)f.GetValue(null)).value).FirstOrDefault();

                // First() throws if the field lacks a DisplayAttribute, so every new instance
                // needs one. For Zuggy this returns "Pines Electrónicos".
                var display = (DisplayAttribute)field.GetCustomAttributes(typeof(DisplayAttribute), false).First();
                return display.Name;
            }

            return this.ToString();
        }

        /// <summary>
        /// Reads each public static field into a new list; the order follows GetFields, which need
        /// not match declaration order.
        /// </summary>
        public static List<SubProductTypes> ToList()
        {
            var fields = typeof(SubProductTypes).GetFields();
            return fields.Select(f => (SubProductTypes)f.GetValue(null)).ToList();
        }
    }
}
