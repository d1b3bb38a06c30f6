/*
 * Collects named entries under a group name; the entry list starts empty rather than null.
 */
using System.Collections.Generic;

namespace SolbeVo.Method
{
    public class DocumentGroup
    {
        public string GroupName;
        public List<DocumentEntry> GroupEntrys;

        public DocumentGroup()
        {
            GroupEntrys = new List<DocumentEntry>();
        }
    }
}
