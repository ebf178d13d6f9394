/*
 * Orders contact list items by availability number, then by displayed name, compared as one
 * string: availability 0 with name Bob gives "0Bob", which sorts before "2Al".
 */
using System;
using System.Collections;

namespace ISIM
{
    public class ISIMcontactComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            int result=-1;

            try
            {
                String s1 = (int)(x as ContactListViewItem).contact.availability + Global.Converter.GetRenamedContactName((x as ContactListViewItem).contact);
                String s2 = (int)(y as ContactListViewItem).contact.availability + Global.Converter.GetRenamedContactName((y as ContactListViewItem).contact);
                result = String.Compare(s1, s2);
            }
            catch (NullReferenceException)
            {
                // A null reference anywhere above, such as an item that is not a
                // ContactListViewItem, yields -1.
                result = -1;
            }

            return result;
        }
    }
}
