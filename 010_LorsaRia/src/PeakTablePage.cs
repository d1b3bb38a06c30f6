using System.Windows.Forms;
using ZedGraph;
using RALRONEX;

using SolbeVo;
using SolbeVo.Method;
using SolbeVo.Chromatogramm;


namespace LorsaRia
{
	public partial class PeakTablePage : UserControl
	{
	}
}
