/*
 * Declares a value editor: Parse returns a float list, Display shows one, with change event and
 * unit.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RALRONEX;
using SolbeVo;

namespace LorsaRia {
    public interface ParseableLCValue {
        List<float> Parse();
        void Display(List<float> data);

        Control ValueControl { get;  }
        event LCProcControl.ValeChanged OnValeChanged;
        void SetUnit(string Unit);
    }
}
