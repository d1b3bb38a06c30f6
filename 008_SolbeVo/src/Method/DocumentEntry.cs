/*
 * Holds one name and value pair, grouped by DocumentGroup.
 */
namespace SolbeVo.Method
{
    public class DocumentEntry
    {
        public string name;
        public string value;
    }
}
