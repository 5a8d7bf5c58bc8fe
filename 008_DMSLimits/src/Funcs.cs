/*
 * Looks up plugin and action entries by name or number in the lists that
 * Load_OutFactory_AllActions fills in Params, and returns one field of the match. Each method uses
 * List.Find or FindAll, so with several matches the first one wins.
 */
using System;
using System.Collections.Generic;

namespace DMS.Limits
{
    public class Funcs
    {
        public static bool JudgeIsPlugin(string name)
        {
            var item = Params.AllPlugins.Find(ex => ex.Name == name);
            return item.Used;
        }

        public static int GetActionIdex(string name)
        {
            var item = Params.AllPlugins.Find(ex => ex.Name == name);
            return item.Plugin;
        }

        public static string GetActionName(int plugin)
        {
            var item = Params.AllPlugins.Find(ex => ex.Plugin == plugin);
            return item.Name;
        }

        public static string GetActionName(int plugin, int mode)
        {
            // The second argument is compared with the action's Index, not its Serial.
            var item = Params.AllActions.Find(ex => ex.Plugin == plugin && ex.Index == mode);
            return item.Name;
        }

        public static List<EXPORT> GetPluginAtions(int plugin)
        {
            var itemList = Params.AllActions.FindAll(e => e.Plugin == plugin);
            return itemList;
        }
    }
}
