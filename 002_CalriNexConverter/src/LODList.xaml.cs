/*
 * Shows the caller's tolerance levels in a grid for editing and writes them back on OK. On
 * initialization, each ToleranceConfig with level 1 to 6 becomes a ToleranceShow row labelled with
 * a localized string. On OK, each of those levels in the caller's list is replaced by a new
 * ToleranceConfig built from the row whose label matches that level's label. The caller's own list
 * object is the one modified, so Cancel, Escape or closing the window any other way leaves it as
 * it was.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CalriNex.Convert.Tasks;
using System.Windows.Resources;
using System.Windows.Documents;

namespace CalriNex.Converter
{
    /// <summary>
    /// One grid row: a localized level label plus the linear and angular tolerance for entities,
    /// quilts and cables, copied flat out of the three nested tolerance objects of a
    /// ToleranceConfig.
    /// </summary>
    public class ToleranceShow
    {
        public string LODLevel { get; set; }
        public double EntityLine { get; set; }
        public double EntityAngle { get; set; }
        public double QuiltLine { get; set; }
        public double QuiltAngle { get; set; }
        public double CableLine { get; set; }
        public double CableAngle { get; set; }
    }
    /// <summary>
    /// LODList.xaml 的交互逻辑
    /// </summary>
    public partial class LODList : Window
    {
        /// <summary>
        /// Replaced in the constructor by the caller's own list; SetToleranceList assigns into it
        /// by index.
        /// </summary>
        List<ToleranceConfig> listToleranceLevel = new List<ToleranceConfig>();
        /// <summary>
        /// Rows bound to the grid; GetToleranceLevel reads the values back from these same objects
        /// by label.
        /// </summary>
        List<ToleranceShow> listToleranceShow = new List<ToleranceShow>();

        public LODList(List<ToleranceConfig> listToleranceLevel)
        {
            this.listToleranceLevel = listToleranceLevel;
            InitializeComponent();
        }

        private void Window_Initialized(object sender, EventArgs e)
        {      
            GetToleranceList();
            dataGridLODList.ItemsSource = listToleranceShow;
        }

        private void buttonReset_Click(object sender, RoutedEventArgs e)
        {
            // The caller's levels are untouched until OK, so rebuilding the rows from them
            // restores what the window opened with.
            listToleranceShow.Clear();
            GetToleranceList();
            // List<T> raises no change notifications, so the grid is told to re-read its items
            // after the rows are rebuilt.
            dataGridLODList.Items.Refresh();
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // Writes the edits back before closing; Cancel and Escape skip this step.
            SetToleranceList();
            Close();
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Appends one row per level 1 to 6, in list order; other level values get no row. It
        /// appends without clearing, so callers that rebuild must clear first, as the reset handler
        /// does.
        /// </summary>
        private void GetToleranceList()
        {
            for(int i=0;i<listToleranceLevel.Count;i++)
            {
                if(listToleranceLevel[i].Level==1)
                {
                    ToleranceShow ts = GetToleranceShow(listToleranceLevel[i]);
                    ts.LODLevel = this.FindResource("lod1").ToString();
                    listToleranceShow.Add(ts);
                }
                if (listToleranceLevel[i].Level == 2)
                {
                    ToleranceShow ts = GetToleranceShow(listToleranceLevel[i]);
                    ts.LODLevel = this.FindResource("lod2").ToString();
                    listToleranceShow.Add(ts);
                }
                if (listToleranceLevel[i].Level == 3)
                {
                    ToleranceShow ts = GetToleranceShow(listToleranceLevel[i]);
                    ts.LODLevel = this.FindResource("lod3").ToString();
                    listToleranceShow.Add(ts);
                }
                if (listToleranceLevel[i].Level == 4)
                {
                    ToleranceShow ts = GetToleranceShow(listToleranceLevel[i]);
                    ts.LODLevel = this.FindResource("lod4").ToString();
                    listToleranceShow.Add(ts);
                }
                if (listToleranceLevel[i].Level == 5)
                {
                    ToleranceShow ts = GetToleranceShow(listToleranceLevel[i]);
                    ts.LODLevel = this.FindResource("lod5").ToString();
                    listToleranceShow.Add(ts);
                }
                if (listToleranceLevel[i].Level == 6)
                {
                    ToleranceShow ts = GetToleranceShow(listToleranceLevel[i]);
                    ts.LODLevel = this.FindResource("lod6").ToString();
                    listToleranceShow.Add(ts);
                }
            }
        }

        /// <summary>
        /// Copies the six tolerance values; the label is left for the caller to set.
        /// </summary>
        private ToleranceShow GetToleranceShow(ToleranceConfig toleranceLevel)
        {
            ToleranceShow ts = new ToleranceShow();
            ts.EntityLine = toleranceLevel.TolEntity.LinerTor;
            ts.EntityAngle = toleranceLevel.TolEntity.AngleTor;
            ts.QuiltLine = toleranceLevel.TolQuilt.LinerTor;
            ts.QuiltAngle = toleranceLevel.TolQuilt.AngleTor;
            ts.CableLine = toleranceLevel.TolCable.LinerTor;
            ts.CableAngle = toleranceLevel.TolCable.AngleTor;
            return ts;
        }

        /// <summary>
        /// Levels outside 1 to 6 keep their original objects. Matching goes through the localized
        /// label rather than the level number, so it relies on GetToleranceList having labelled the
        /// rows from the same lod1 to lod6 resources.
        /// </summary>
        private void SetToleranceList()
        {
            for(int i=0;i<listToleranceLevel.Count;i++)
            {
                if (listToleranceLevel[i].Level == 1)
                {
                    listToleranceLevel[i]= GetToleranceLevel(this.FindResource("lod1").ToString());
                }
                if (listToleranceLevel[i].Level == 2)
                {
                    listToleranceLevel[i]=GetToleranceLevel(this.FindResource("lod2").ToString());
                }
                if (listToleranceLevel[i].Level == 3)
                {
                    listToleranceLevel[i]=GetToleranceLevel(this.FindResource("lod3").ToString());
                }
                if (listToleranceLevel[i].Level == 4)
                {
                    listToleranceLevel[i]=GetToleranceLevel(this.FindResource("lod4").ToString());
                }
                if (listToleranceLevel[i].Level == 5)
                {
                    listToleranceLevel[i]=GetToleranceLevel(this.FindResource("lod5").ToString());
                }
                if (listToleranceLevel[i].Level == 6)
                {
                    listToleranceLevel[i]=GetToleranceLevel(this.FindResource("lod6").ToString());
                }
            }
        }

        /// <summary>
        /// Finds the first row whose label equals strLODlevel and builds a fresh ToleranceConfig
        /// from its values; returns null when no row has that label.
        /// </summary>
        private ToleranceConfig GetToleranceLevel(string strLODlevel)
        {
            for(int i=0;i<listToleranceShow.Count;i++)
            {
                if(listToleranceShow[i].LODLevel==strLODlevel)
                {
                    // The constructor receives the row position plus one, so the number follows
                    // row order; for example, the third row, at index 2, gives 3.
                    ToleranceConfig tcf = new ToleranceConfig(i+1);
                    tcf.TolEntity.LinerTor = listToleranceShow[i].EntityLine;
                    tcf.TolEntity.AngleTor = listToleranceShow[i].EntityAngle;
                    tcf.TolQuilt.LinerTor = listToleranceShow[i].QuiltLine;
                    tcf.TolQuilt.AngleTor = listToleranceShow[i].QuiltAngle;
                    tcf.TolCable.LinerTor = listToleranceShow[i].CableLine;
                    tcf.TolCable.AngleTor = listToleranceShow[i].CableAngle;
                    return tcf;
                }
            }
            return null;
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }
    }
}
