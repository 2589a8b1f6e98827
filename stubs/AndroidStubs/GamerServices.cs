// Stand-in for XNA's Microsoft.Xna.Framework.GamerServices, which MonoGame does not ship.
// Guide is the phone's on-screen keyboard: here the typed line is read from standard input.
using System;
using System.Threading.Tasks;

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        /// <summary>
        /// Starts reading one line from standard input and calls callback once it is read.
        /// The task's result is the line, or null when none was typed (end of input).
        /// </summary>
        public static IAsyncResult BeginShowKeyboardInput(PlayerIndex player, string title, string description, string defaultText, AsyncCallback callback, object state)
        {
            Console.WriteLine(title + ": " + description + " [" + defaultText + "]");
            Task<string> read = Task.Run(() => Console.In.ReadLine());
            if (callback != null)
            {
                read.ContinueWith(task => callback(task));
            }
            return read;
        }

        /// <summary>
        /// The line that was typed, or null when none was.
        /// </summary>
        public static string EndShowKeyboardInput(IAsyncResult result)
        {
            return ((Task<string>)result).Result;
        }
    }
}
