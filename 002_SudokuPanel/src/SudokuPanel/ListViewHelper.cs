/*
 * Gives list views sortable columns: the shared click handler updates the ListViewColumnSorter
 * installed as the view's ListViewItemSorter and calls Sort, and the sorter compares two rows by
 * the text of the chosen column.
 */
using System.Collections;
using System.Windows.Forms;

namespace SudokuPanel
{
    // 按某一列的文字排序 ListView 的行
    public class ListViewColumnSorter : IComparer
    {
        public int SortColumn = 0;
        public SortOrder Order = SortOrder.None;

        public int Compare(object x, object y)
        {
            // With None every pair compares equal; the first header click switches to Ascending.
            if (Order == SortOrder.None)
                return 0;
            int r = string.Compare(((ListViewItem)x).SubItems[SortColumn].Text, ((ListViewItem)y).SubItems[SortColumn].Text);
            return Order == SortOrder.Ascending ? r : -r;
        }
    }

    public static class ListViewHelper
    {
        // 点击列标题按此列排序，再次点击同一列则反序
        public static void ListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListView lv = (ListView)sender;
            ListViewColumnSorter sorter = lv.ListViewItemSorter as ListViewColumnSorter;
            // Views whose sorter is not this type are left as they are.
            if (sorter == null)
                return;
            // Example: clicking column 2 three times sorts it ascending, descending, then
            // ascending again, because Descending fails this test and falls to the else branch.
            if (e.Column == sorter.SortColumn && sorter.Order == SortOrder.Ascending)
                sorter.Order = SortOrder.Descending;
            else
            {
                sorter.SortColumn = e.Column;
                sorter.Order = SortOrder.Ascending;
            }
            lv.Sort();
        }
    }
}
