/*
 * Gives each thread its own shared CookieContainer through a lazily created thread-static field.
 */
using System;
using System.Net;

namespace ClientCommonDLL
{
    public class CookieContainers
    {
        /// <summary>
        /// ThreadStatic makes the field start null on every new thread, and the setter replaces the
        /// container only for the current thread.
        /// </summary>
        [ThreadStatic]
        public static CookieContainer _publicCookieContainer;
        public static CookieContainer PublicCookieContainer
        {
            get
            {
                // Created on the first read in each thread.
                if (_publicCookieContainer == null)
                {
                    _publicCookieContainer = new CookieContainer();
                }
                return CookieContainers._publicCookieContainer;
            }
            set
            {
                CookieContainers._publicCookieContainer = value;
            }
        }
    }
}
