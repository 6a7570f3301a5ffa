/*
 * Holds three strings that are set together by the constructor: a code, a sign and a description.
 */
namespace WPFExcelReport
{
    public class TrisType
    {
        public string Code;
        public string Sign;
        public string Description;

        public TrisType(string code, string sign, string description)
        {
            Code = code;
            Sign = sign;
            Description = description;
        }
    }
}
