using System.Windows.Forms;

namespace ISIM
{
    /// <summary>
    /// One row of the contact list. Its Name is the contact's id, so Items[id] finds it.
    /// </summary>
    public class ContactListViewItem : ListViewItem
    {
        public ISIMContact contact;

        public ContactListViewItem(ISIMContact contact)
        {
            this.contact = contact;
            this.Name = contact.id;
        }
    }
}
