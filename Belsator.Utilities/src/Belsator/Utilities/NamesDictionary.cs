/*
 * Register of the names of channels, series, diagrams and log jobs, each with the type that owns
 * it. A name stands once in the whole register, because all of them can meet in one chart legend:
 * a rename to a name already taken is refused. The GetNext*Name methods suggest the first free
 * name of a kind, "Diagramm 1", "Diagramm 2", ...
 */
using System;
using System.Collections.Generic;

namespace Belsator.Utilities
{
    public static class NamesDictionary
    {
        private static readonly Dictionary<string, Type> names = new Dictionary<string, Type>();

        /// <summary>
        /// A name that is already registered keeps its first owner type.
        /// </summary>
        public static void AddName(string name, Type type)
        {
            lock (names)
            {
                if (!names.ContainsKey(name))
                    names.Add(name, type);
            }
        }

        public static bool NameExist(string name)
        {
            lock (names)
            {
                return names.ContainsKey(name);
            }
        }

        public static void RemoveName(string name)
        {
            lock (names)
            {
                names.Remove(name);
            }
        }

        /// <summary>
        /// Moves the registration, with its type, from oldName to newName. Returns false and
        /// changes nothing when newName is taken, also by oldName itself.
        /// </summary>
        public static bool UpdateName(string newName, string oldName)
        {
            lock (names)
            {
                if (names.ContainsKey(newName))
                    return false;

                names.TryGetValue(oldName, out Type type);
                names.Remove(oldName);
                names.Add(newName, type);
                return true;
            }
        }

        public static string GetNextDiagramName() => GetNextName("Diagramm");

        public static string GetNextLogJobName() => GetNextName("LogJob");

        public static string GetNextSeriesName() => GetNextName("Serie");

        private static string GetNextName(string prefix)
        {
            lock (names)
            {
                int n = 1;
                while (names.ContainsKey($"{prefix} {n}"))
                    n++;
                return $"{prefix} {n}";
            }
        }
    }
}
