/*
 * Builds a list of users from server text with one user per line, where each line holds a quoted
 * name and a Y/N group marker separated by a comma. User.FromKeyServerData returns null for lines
 * that do not split into exactly two fields. The UserList constructor drops those nulls, so blank
 * or malformed lines are skipped. GetUserNames and ToList flatten the list to names, with and
 * without removing repeats.
 */
using System;
using System.Collections.Generic;

namespace uk.co.RenbeFen
{
    public class UserList : List<User>
    {
        public UserList() : base() { }

        public UserList(string data)
        {
            // Splitting on '\n' alone leaves a trailing '\r' on CR-LF lines. FromKeyServerData
            // strips that character from the group field.
            string[] users = data.Split('\n');
            foreach (string i in users)
            {
                User temp = User.FromKeyServerData(i);
                if (temp != null)
                {
                    this.Add(temp);
                }
            }
        }

        public List<string> GetUserNames()
        {
            List<string> retVal = new List<string>();
            foreach (User i in this)
            {
                // This keeps the first occurrence of each name, in order, and drops repeats.
                // ToList, by contrast, returns every name, including duplicates.
                if (!retVal.Contains(i.UserName)) retVal.Add(i.UserName);
            }

            return retVal;
        }

        /// <summary>
        /// returns the list in a pure list for sorting and display
        /// </summary>
        /// <returns></returns>
        public List<string> ToList()
        {
            List<string> retVal = new List<string>();
            foreach (User i in this)
            {
                retVal.Add(i.UserName);
            }
            return retVal;
        }

        public static UserList GetUserNames(bool IncludeBlank)
        {
            UserList retVal = KeyServerInterface.GetUserList(IncludeBlank);
            return retVal;
        }
    }

    public class User
    {
        private string _UserName = string.Empty;
        private bool _Group = false;
        private bool _Selected = false;

        public User()
        {
            
        }

        public static User FromKeyServerData(string data)
        {
            User retval = null;
            string[] splitvar = data.Split(',');
            // A name containing a comma splits into more than two fields and is rejected. For
            // example, "'Workshop','y'" gives the name Workshop with Group true, because the
            // marker is compared after upper-casing.
            if (splitvar.Length == 2)
            {
                retval = new User();
                // Every single quote is removed from the name, not only the surrounding pair.
                retval.UserName = splitvar[0].Replace("'", "");
                if (splitvar[1].Replace("'","").Replace("\r", "").ToUpper() == "Y")
                    retval.Group = true;
            }
            return retval;
        }

        public string UserName
        {
            get { return this._UserName; }
            set { this._UserName = value; }
        }

        public bool Group
        {
            get { return this._Group; }
            set { this._Group = value; }
        }

        public bool Selected
        {
            get { return this._Selected; }
            set { this._Selected = value; }
        }
    }
}
