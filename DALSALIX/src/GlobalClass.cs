/*
 * Exposes two fixed strings, an old value and a new value, through read-only static properties.
 * GlobalClass has no access modifier, so it is internal to this assembly.
 */
namespace DALSALIX
{
    class GlobalClass
    {
        private static readonly string oldValueForCNPAS = "CNPAS";
        private static readonly string newValueForCNPAS = "Casa de pensii";

        public static string OldValueForCNPAS
        {
            get
            {
                return GlobalClass.oldValueForCNPAS;
            }
        }

        public static string NewValueForCNPAS
        {
            get
            {
                return GlobalClass.newValueForCNPAS;
            }
        }
    }
}
