/*
 * Keeps up to ten recently reprocessed file paths as menu items, ordered oldest first and newest
 * last. It loads and saves them under a per-user registry key and shows them newest first, right
 * after the file-menu item tagged "Start". Clicking one raises OnLoadMethod; if that returns true,
 * the file is re-added and the menu is redrawn. Call LoadRecentFileList and then
 * DisplayRecentFiles to fill the menu, and SaveRecentFileList to persist it.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using Microsoft.Win32;

namespace RALRONEX
{
  public class RecentReprocessControler
  {
    /// <summary>
    /// Returns true when the file was loaded; only then is the menu refreshed.
    /// </summary>
    public delegate bool LoadMethod(string filename);
    public event LoadMethod OnLoadMethod;

    const string RegistryBase = "Software\\BRIDEDEX GmbH\\";
    const string RegistryRecentFileFoulder = RegistryBase + "\\RecentFiles";
    const string RegistryRecentFileEntryBase = "ReprocessRecFile";
    /// <summary>
    /// Caps both the list length and the registry values read, ReprocessRecFile0 to
    /// ReprocessRecFile9.
    /// </summary>
    const int MaxRecentFileList = 10;

    /// <summary>
    /// Applied to items that AddRecentFile creates later, so new entries match the current menu
    /// state.
    /// </summary>
    private bool CurrentEnabledState;

    List<ToolStripMenuItem> RecentFiles;
    ToolStripMenuItem Menu;

    public RecentReprocessControler(ToolStripMenuItem FileMenu)
    {
      Menu = FileMenu;
      RecentFiles = new List<ToolStripMenuItem>();
    }

    /// <summary>
    /// Only detaches the items from the menu; the list keeps them so DisplayRecentFiles can insert
    /// them again.
    /// </summary>
    public void RemoveRecentFiles()
    {
      foreach (ToolStripMenuItem Item in RecentFiles)
      {
        Menu.DropDownItems.Remove(Item);
      }
    }

    /// <summary>
    /// Ignores paths that don't exist and names already listed (exact, case-sensitive text match),
    /// leaving the order unchanged. A new name goes to the end; an eleventh entry disposes and
    /// removes the oldest at index 0.
    /// </summary>
    public void AddRecentFile(string Filename)
    {
      ToolStripMenuItem NewMenuItem;
      bool IstInkl;

      IstInkl = false;

      if (!File.Exists(Filename))
      {
        return;
      }

      foreach (ToolStripMenuItem Item in RecentFiles)
      {
        if (Item.Text == Filename)
        {
          IstInkl = true;
          break;
        }
      }

      if (!IstInkl)
      {
        NewMenuItem = new ToolStripMenuItem(Filename);
        NewMenuItem.Click += new System.EventHandler(OnRecentFilesItemClicked);
        NewMenuItem.Enabled = CurrentEnabledState;
        RecentFiles.Add(NewMenuItem);

        if (RecentFiles.Count > MaxRecentFileList)
        {
          RecentFiles[0].Dispose();
          RecentFiles.RemoveAt(0);
        }
      }
    }

    public void EnableAllItem(bool State)
    {
      CurrentEnabledState = State;

      foreach (ToolStripMenuItem Item in RecentFiles)
      {
        Item.Enabled = State;
      }
    }

    /// <summary>
    /// Example: with "Start" at index 2, the newest file is inserted at 3, the next older at 4, and
    /// so on.
    /// </summary>
    public void DisplayRecentFiles()
    {
      int i;

      RemoveRecentFiles();

      for (i = 0; i < Menu.DropDownItems.Count; i++)
      {
        if ((string)Menu.DropDownItems[i].Tag == "Start")
        {
          break;
        }
      }

      for (int j = RecentFiles.Count - 1; j >= 0; j--)
      {
        Menu.DropDownItems.Insert(++i, RecentFiles[j]);
      }
    }

    /// <summary>
    /// Matches by reference and returns the item's path, or null for any menu item not in the list.
    /// </summary>
    public string IsRecentFile(Object MenuItem)
    {
      foreach (ToolStripMenuItem Item in RecentFiles)
      {
        if (MenuItem == Item)
        {
          return Item.Text;
        }
      }
      return null;
    }

    /// <summary>
    /// CreateSubKey also creates a missing key. Value 0 holds the newest file, so the list is
    /// reversed after reading to put the newest last; entries whose files are gone are dropped by
    /// AddRecentFile.
    /// </summary>
    public void LoadRecentFileList()
    {
      Object Entry;

      RegistryKey rk = Registry.CurrentUser.CreateSubKey(RegistryRecentFileFoulder);

      for (int i = 0; i < MaxRecentFileList; i++)
      {
        Entry = rk.GetValue(RegistryRecentFileEntryBase + i.ToString(), null);
        if (Entry != null)
        {
          AddRecentFile((string)Entry);
        }
      }

      rk.Close();
      RecentFiles.Reverse();
    }

    /// <summary>
    /// Reads the same values without a file-existence check and returns them oldest first, newest
    /// last.
    /// </summary>
    public static List<string> GetRecentFiles()
    {
      List<string> result = new List<string>();
      Object Entry;

      RegistryKey rk = Registry.CurrentUser.CreateSubKey(RegistryRecentFileFoulder);

      for (int i = 0; i < MaxRecentFileList; i++)
      {
        Entry = rk.GetValue(RegistryRecentFileEntryBase + i.ToString(), null);
        if (Entry != null)
        {
          result.Add((string)Entry);
        }
      }

      rk.Close();
      result.Reverse();

      return result;
    }

    public void SaveRecentFileList()
    {
      RegistryKey rk = Registry.CurrentUser.CreateSubKey(RegistryRecentFileFoulder);

      // Walks from the newest item down, so the newest is saved as value 0; items with null text
      // are skipped without using up an index.
      for (int i = 0, z = RecentFiles.Count - 1; z >= 0 && i < MaxRecentFileList; z--)
      {
        if (RecentFiles[z].Text != null)
        {
          rk.SetValue(RegistryRecentFileEntryBase + (i++).ToString(), RecentFiles[z].Text);
        }
      }

      rk.Close();
    }

    /// <summary>
    /// A click on any item not in the list, or a failed load, changes nothing.
    /// </summary>
    void OnRecentFilesItemClicked(object sender, EventArgs e)
    {
      string Filename;

      Filename = IsRecentFile(sender);
      if (Filename != null)
      {
        if (OnLoadMethod != null && OnLoadMethod(Filename) == true)
        {
          AddRecentFile(Filename);

          DisplayRecentFiles();
        }
      }
    }
  }
}
