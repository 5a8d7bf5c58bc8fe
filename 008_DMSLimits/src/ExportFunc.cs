/*
 * Builds EXPORT lists for users and plugins from the code tables in Localdb and the shared lists
 * in Params, and writes default and edited permissions back. Load_OutFactory_AllActions fills
 * Params.AllPlugins, AllActions and Userctions from the action code file. The lookup methods then
 * map stored codes onto those lists through CodesToExports, so Params must be loaded first. A
 * stored code is a dictionary from plugin number to a byte array of action serials. Saving goes
 * the other way: Load_Default_Plugins_Actions_Codes builds that dictionary from entries whose Used
 * flag is set, and the write methods store it per user uuid and role.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DMS.Data;

namespace DMS.Limits
{
    public class ExportFunc
    {
        /// <summary>
        /// Read Actions for User
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public static List<EXPORT> Read_User_Plugins_Byuuid(string uuid)
        {
            Dictionary<int, byte[]> keys = Localdb.GetUserActions(uuid);
            // A missing or empty row set returns null, not an empty list.
            if (keys == null || keys.Count == 0) return null;
            return CodesToExports(keys, 0, false);
        }

        public static List<EXPORT> Read_User_Plugins_ByName(string name)
        {
            Dictionary<int, byte[]> keys = Localdb.GetUserPluginsByName(name);
            if (keys == null || keys.Count == 0) return null;
            return CodesToExports(keys, 0, false);
        }

        public static List<EXPORT> Read_Admin_Plugins()
        {
            // The admin's plugins are found through the uuid of the account named "Admin".
            var adminUsr = Localdb.GetUser("Admin");
            string uuid = adminUsr.uuid;
            Dictionary<int, byte[]> keys = Localdb.GetUserPlugins(uuid);

            return CodesToExports(keys, 0, false);
        }

        public static List<EXPORT> Read_User_Plugin_Actions(string name, int plugin)
        {
            Dictionary<int, byte[]> keys = Localdb.GetUser_Plugin_Actions(name, plugin);
            // With isAction true, every byte in the dictionary values is matched as an action
            // serial within the given plugin number.
            var exports = CodesToExports(keys, plugin, true);
            return exports;
        }

        public static List<EXPORT> Read_User_Plugin_Actions(string name, string plugname)
        {
            var item = Params.AllPlugins.Find(e => e.Name == plugname);
            // A plugin the factory list does not hold yet (a fresh install) has no actions; its
            // view model must still come up, or the factory tool never gets its export.
            if (item == null) return new List<EXPORT>();
            Dictionary<int, byte[]> keys = Localdb.GetUser_Plugin_Actions(name, item.Plugin);
            var exports = CodesToExports(keys, item.Plugin, true);
            return exports;
        }

        public static Dictionary<int, byte[]> Load_Default_Plugins_Actions_Codes()
        {
            // Reloads the Params lists first, so the defaults follow the current action code file.
            Load_OutFactory_AllActions();

            Dictionary<int, byte[]> keylist = new Dictionary<int, byte[]>();
            List<byte> sublist = new List<byte>();

            if (Params.Userctions == null && Params.Userctions.Count == 0) keylist = null;

            // Example: a used plugin 3 with used actions of serial 1 and 4 gives the entry 3 ->
            // {1, 4}; a used plugin with no used actions is stored with a null value.
            foreach (var pitem in Params.AllPlugins)
            {
                if (!pitem.Used) continue;
                sublist = new List<byte>();
                int code = pitem.Plugin;
                var subActions = Params.Userctions.FindAll(e => e.Plugin == code);
                foreach (var aitem in subActions)
                {
                    if (!aitem.Used) continue;
                    // The cast keeps only the low eight bits, so a serial of 256 would be stored
                    // as 0.
                    sublist.Add((byte)aitem.Serial);
                }
                // Dictionary.Add throws on a duplicate key, so two used plugins with the same
                // Plugin number raise an exception.
                keylist.Add(code, sublist.Count == 0 ? null : sublist.ToArray());
            }
            return keylist;
        }

        // Load Default Config   Load Plugins
        public static void Save_Admin_Default_Plugins_Actions(string uuid, int role)
        {
            Dictionary<int, byte[]> keylist = Load_Default_Plugins_Actions_Codes();
            foreach (var item in keylist)
            {
                // One row is written per plugin key, including keys whose action array is null.
                Localdb.WriteUserActionsCode(uuid, role, item.Key, item.Value);
            }
        }

        // Load Default Config needed
        public static void Load_OutFactory_AllActions()
        {
            var allCodes = Exports.ReadActionsCode();
            if (allCodes == null) return;
            // The lists are cleared only after the file was read; a missing file leaves their
            // previous contents in place.
            Params.AllActions.Clear();
            Params.AllPlugins.Clear();
            // Grouping only affects order: entries whose Group is exactly "PLUGIN" go to
            // AllPlugins, all others to AllActions, with members of one group kept together.
            var groups = from e in allCodes group e by e.Group;
            foreach (var gitem in groups)
            {
                foreach (var sub in gitem)
                {
                    if (sub.Group == "PLUGIN")
                    {
                        Params.AllPlugins.Add(sub);
                    }
                    else
                    {
                        Params.AllActions.Add(sub);
                    }
                }
            }
            // Userctions is rebuilt as the subset of AllActions whose Used flag is set.
            Params.Userctions.Clear();
            foreach (var item in Params.AllActions)
            {
                if (item.Used) Params.Userctions.Add(item);
            }
        }


        /// <summary>
        /// Comver Codes to Exports
        /// </summary>
        /// <param name="kcodes">plugin->actions</param>
        /// <param name="pidex"></param>
        /// <returns></returns>
        public static List<EXPORT> CodesToExports(Dictionary<int, byte[]> kcodes, int pidex, bool isAction)
        {
            // With isAction true the keys are ignored and every serial in every value is resolved
            // against pidex; with it false only the keys are used, as plugin numbers. Example: {5:
            // {2, 7}} with isAction true and pidex 5 gives the actions of plugin 5 with serial 2,
            // then serial 7. Find returns null for an unknown code, and that null is added to the
            // list as is.
            if (kcodes == null || kcodes.Count == 0) return null;
            var exList = new List<EXPORT>();
            foreach (var tmp in kcodes)
            {
                if (isAction)
                {
                    if (tmp.Value == null || tmp.Value.Length == 0) continue;
                    byte[] serials = tmp.Value;
                    for (int j = 0; j < serials.Length; j++)
                    {
                        byte sk = serials[j];
                        var export = Params.AllActions.Find(e => e.Serial == sk && e.Plugin == pidex);
                        exList.Add(export);
                    }
                }
                else
                {
                    var export = Params.AllPlugins.Find(e => e.Plugin == tmp.Key && e.Group == "PLUGIN");
                    exList.Add(export);
                }
            }

            return exList;
        }

        public static void AddUser(string user, string pwd, int role, string phone = null, string email = null, string node = null)
        {
            User_Info info = new User_Info();
            info.uuid = Guid.NewGuid().ToString();
            info.User = user;
            // The stored password is the string from ToMD5Str, not the plain text; the uuid is a
            // new GUID on each call.
            info.Password = DMS.Data.Funcs.ToMD5Str(pwd);
            info.Role = role;
            info.Phone = phone;
            info.Email = email;
            info.Node = node;
            bool b = Localdb.UpdateTable_User_Info(info);
        }

        public static void AddUserActions(string uuid, int role)
        {
            // The row gets only uuid and role; plugin and actions are not set here.
            User_Actions_Tab uat = new User_Actions_Tab();
            uat.Uuid = uuid;
            uat.Role = role;
            bool b = Localdb.UpdateTable_User_Actions_Tab(uat);
        }

        public static void EditUserActions(string uuid, int role, Dictionary<int, byte[]> actList)
        {
            // All existing action rows of the user are deleted first, so the dictionary replaces
            // rather than merges; an empty dictionary leaves the user with none.
            Localdb.Delete_User_Actions(uuid);
            foreach (var item in actList)
            {
                User_Actions_Tab uat = new User_Actions_Tab();
                uat.Uuid = uuid;
                uat.Role = role;
                uat.PluginName = item.Key;
                uat.Actions = item.Value;
                Localdb.UpdateTable_User_Actions_Tab(uat);
            }

        }
    }
}
