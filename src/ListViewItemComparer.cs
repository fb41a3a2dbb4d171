using System;
using System.Collections;
using System.Windows.Forms;

namespace IambicMaster
{
    /// <summary>
    /// Sorts ListView rows by the text of one column: as numbers where both texts are numbers, else
    /// as text. Descending reverses the order.
    /// </summary>
    public class ListViewItemComparer : IComparer
    {
        int column;
        SortOrder order;

        public ListViewItemComparer(int column, SortOrder order)
        {
            this.column = column;
            this.order = order;
        }

        public int Compare(object x, object y)
        {
            string a = ((ListViewItem)x).SubItems[column].Text;
            string b = ((ListViewItem)y).SubItems[column].Text;
            double numberA, numberB;
            int result;
            if (Double.TryParse(a, out numberA) && Double.TryParse(b, out numberB))
                result = numberA.CompareTo(numberB);
            else
                result = String.Compare(a, b);
            return (order == SortOrder.Descending) ? -result : result;
        }
    }
}
