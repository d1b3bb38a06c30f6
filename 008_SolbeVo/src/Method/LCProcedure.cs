/*
 * One timed step of an LC program: a function type with a list of values.
 */
using System.Collections.Generic;

namespace SolbeVo.Method
{
    public class LCProcedure
    {
        public float Time;
        public int FunctionType;
        public List<float> Value;
        public bool IsLineUsed;

        public LCProcedure()
        {
            IsLineUsed = false;
        }
    }
}
