/*
 * Holds a method, a configuration reader and a channel number for grids that show method data.
 * Reload runs the base reload and then calls LoadGridData again with the stored values, so each
 * override that rebuilds rows is refreshed from the same inputs. The XmlInclude list lets XML
 * serialization of MethodGrid handle the listed grid types.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using SolbeVo.Method;
using RALRONEX;

namespace QuasaLix
{
    [XmlInclude(typeof(PeakTableGrid)),
    XmlInclude(typeof(IntegrationParameterGrid)),
    XmlInclude(typeof(RegressionTabelle)),
	XmlInclude(typeof(SampleTableGrid)),
	XmlInclude(typeof(LCProcedureGrid)),
	XmlInclude(typeof(AutosamplerTableGrid))]
	/// <summary>
	/// Zusammenfassung für MethodGrid.
	/// </summary>
	public abstract class MethodGrid : SaveableColumnGrid
	{	
		MethodContainer	_MethodData;
		ConfigFileReader _ConfigData;
		int				_nChannel;	
		
		public MethodGrid() : base()
		{
			_ColumnSet = null;
			_MethodData = null;
        }
		
		public virtual void LoadGridData(MethodContainer m, ConfigFileReader cfg, int nChannel)
		{
			_MethodData = m;	
			_nChannel=nChannel;
			_ConfigData = cfg;
		}

		public override void Reload()
		{
			base.Reload();
			// Reuses the values stored by the last LoadGridData call; before any call they are
			// null, null and 0.
			LoadGridData(_MethodData,_ConfigData,_nChannel);
		}

		}
}
