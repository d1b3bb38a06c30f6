/*
 * Tracks which report elements are selected and keeps an undo and redo history of their location
 * and size. The selection is a list of SelectedReport entries, each pairing a report with the list
 * that owns it. AddToUndoList snapshots the selected reports' geometry and pushes it onto the undo
 * stack. Undo and Redo pop the newest snapshot from one stack, save the same reports' current
 * geometry onto the other stack, and then restore the popped values, so the two calls can
 * alternate. ResetUndoRedoList discards both histories.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using QuasaLix;

namespace BraleTor
{
  class ReportControlSelection
  {
    /// <summary>
    /// Caps the undo history. After a snapshot is added, the oldest is dropped once the count
    /// reaches 50, so at most 49 snapshots remain.
    /// </summary>
    const int _nUndoSteps = 50;

    /// <summary>
    /// Holds one saved geometry entry: a report's location and size when the snapshot was taken,
    /// plus the list that owned the report.
    /// </summary>
    private class PositionSizeRemeberer
    {
      public PointF Location;
      public SizeF Size;
      public BaseReport Report;
      public List<BaseReport> OwnedList;

      public PositionSizeRemeberer()
      {
        Location = PointF.Empty;
        Size = SizeF.Empty;
        Report = null;
        OwnedList = null;
      }

      public PositionSizeRemeberer(PointF p, SizeF f, BaseReport r, List<BaseReport> OwnedCollection)
      {
        Location = p;
        Size = f;
        Report = r;
        OwnedList = OwnedCollection;
      }

      /// <summary>
      /// Puts the report back into its owning list if it is no longer there, then reapplies the
      /// saved location and size. It does nothing when no report was recorded.
      /// </summary>
      public void RestorePositionSize()
      {
        if (Report!=null)
        {
          if (OwnedList != null)
          {
            if (!OwnedList.Contains(Report))
              OwnedList.Add(Report);
          }
          Report.Location = Location;
          Report.Size = Size;
        }
      }
    }

    List<SelectedReport> _SelectedReports;
    /// <summary>
    /// These are the undo and redo stacks, with the newest snapshot at Last. Each snapshot covers
    /// only the reports that were selected when it was taken.
    /// </summary>
    LinkedList<List<PositionSizeRemeberer>> _PositionUndoList;
    LinkedList<List<PositionSizeRemeberer>> _PositionRedoList;

    public ReportControlSelection()
    {
      _SelectedReports = new List<SelectedReport>();
      _PositionUndoList = new LinkedList<List<PositionSizeRemeberer>>();
      _PositionRedoList = new LinkedList<List<PositionSizeRemeberer>>();
    }

    public List<SelectedReport> SelectedReports
    {
      get
      {
        return _SelectedReports;
      }
      set
      {
        _SelectedReports = value;
      }
    }

    public bool IsSelected(BaseReport ReportItems)
    {
      for(int i=0;i<_SelectedReports.Count;i++)
      {
        if(_SelectedReports[i].Report==ReportItems)
          return true;
      }
      return false;
    }

    /// <summary>
    /// Non-selectable elements are ignored. Nothing checks for duplicates, so adding the same
    /// element twice gives two entries.
    /// </summary>
    public void AddSelection(BaseReport ReportElement,List<BaseReport> OwnedCollection)
    {
      if(ReportElement is SelectableReport)
      {
        ((SelectableReport)ReportElement).IsSelected = true;
        _SelectedReports.Add(new SelectedReport(ReportElement,OwnedCollection));
      }
    }

    public void ClearSelection()
    {
      foreach (SelectedReport sr in _SelectedReports )
      {
        ((SelectableReport)sr.Report).IsSelected = false;
      }
      _SelectedReports.Clear();
    }

    /// <summary>
    /// Records the current location and size of every selected report as one undo step. Adding a
    /// new step empties the redo stack, so redo works only right after undos.
    /// </summary>
    public void AddToUndoList()
    {
      _PositionRedoList.Clear();
      List<PositionSizeRemeberer> ls = new List<PositionSizeRemeberer>();
      foreach (SelectedReport s in _SelectedReports)
      {
        ls.Add(new PositionSizeRemeberer(s.Report.Location, s.Report.Size, s.Report, s.OwnedCollection));
      }

      _PositionUndoList.AddLast(ls);
      if (_PositionUndoList.Count >= _nUndoSteps)
        _PositionUndoList.RemoveFirst();
    }

    /// <summary>
    /// Restores the reports in the latest snapshot, not the current selection. Before each restore
    /// it saves that report's current geometry into a redo snapshot, so Redo can return to it. An
    /// empty history does nothing.
    /// </summary>
    public void Undo()
    {
      if (_PositionUndoList.Count > 0)
      {
        List<PositionSizeRemeberer> lst = _PositionUndoList.Last.Value;
        _PositionUndoList.RemoveLast();

        List<PositionSizeRemeberer> redolst = new List<PositionSizeRemeberer>();
        foreach (PositionSizeRemeberer p in lst)
        {
          redolst.Add(new PositionSizeRemeberer(p.Report.Location, p.Report.Size, p.Report, p.OwnedList));
          p.RestorePositionSize();
        }

        _PositionRedoList.AddLast(redolst);
      }
    }

    public void Redo()
    {
      if (_PositionRedoList.Count > 0)
      {
        List<PositionSizeRemeberer> lst = _PositionRedoList.Last.Value;
        _PositionRedoList.RemoveLast();

        List<PositionSizeRemeberer> undolst = new List<PositionSizeRemeberer>();
        foreach (PositionSizeRemeberer p in lst)
        {
          // Captures current geometry before restoring, so a following Undo returns to it.
          undolst.Add(new PositionSizeRemeberer(p.Report.Location, p.Report.Size, p.Report, p.OwnedList));
          p.RestorePositionSize();
        }

        _PositionUndoList.AddLast(undolst);
      }
    }
  
    /// <summary>
    /// Drops both histories without changing any report.
    /// </summary>
    public void ResetUndoRedoList()
    {
      _PositionUndoList.Clear();
      _PositionRedoList.Clear();
    }
  }
}
