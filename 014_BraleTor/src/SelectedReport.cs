/*
 * Holds one selection entry: a report element together with the list that contains it. Either
 * value may be null, and the constructors only set the two properties.
 */
using System.Collections.Generic;
using QuasaLix;

namespace BraleTor
{
  class SelectedReport
  {
    List<BaseReport> _OwnedCollection;
    BaseReport _Report;

    public SelectedReport() 
    {
      OwnedCollection = null;
      Report = null;
    }

    public SelectedReport(BaseReport report) 
    {
      OwnedCollection = null;
      Report = report;
    }

    public SelectedReport(BaseReport report, List<BaseReport> collection) 
    {
      OwnedCollection = collection;
      Report = report;    
    }

    /// <summary>
    /// This list is copied into undo snapshots, so that restoring can add the report back into it.
    /// </summary>
    public List<BaseReport> OwnedCollection
    {
      get
      {
        return _OwnedCollection;
      }
      set
      {
        _OwnedCollection = value;    
      }
    }
    
    public BaseReport Report 
    {
      get
      {
        return _Report;
      }
      set
      {
        _Report = value;    
      }
    }
  }
}
