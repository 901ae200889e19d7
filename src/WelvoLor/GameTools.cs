/*
 * Joins any number of values into one string using a single shared StringBuilder that is created
 * once with capacity 1024.
 */
using System.Text;
using UnityEngine;
namespace WelvoLor
{
    public static class GameTools
    {
        private static StringBuilder s_builder;
        static GameTools()
        {
            s_builder = new StringBuilder(1024);
        }
        /// <summary>
        /// Appends each argument in order, so ("hp:", 5) gives "hp:5". A null argument adds
        /// nothing.
        /// </summary>
        public static string StringBuilder(params object[] args)
        {
            foreach (var temp in args)
            {
                s_builder.Append(temp);
            }
            var result = s_builder.ToString();
            // Clearing the builder after copying lets the next call start empty.
            s_builder.Remove(0, s_builder.Length);
            return result;
        }

        /// <summary>
        /// Builds its result exactly as StringBuilder above does.
        /// </summary>
        public static string StringBuilderTimePrefix(params object[] args)
        {
            foreach (var temp in args)
            {
                s_builder.Append(temp);
            }
            var result = s_builder.ToString();
            s_builder.Remove(0, s_builder.Length);
            return result;
        }
    }
}
