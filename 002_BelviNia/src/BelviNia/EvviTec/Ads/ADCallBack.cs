/*
 * Stores one Action per key; Run removes the entry before invoking it, so a repeated Run with no
 * new Set or Add finds nothing.
 */
using System;
using System.Collections;

namespace BelviNia.EvviTec.Ads
{
    public class ADCallBack
    {
        public Hashtable callbacks = new Hashtable();

        public void Set(object key, Action value)
        {
            callbacks[key] = value;
        }

        public Action Get(object key)
        {
            return (Action)callbacks[key];
        }

        public void Add(object key, Action value)
        {
            // A missing key gives null, and null + value is just value.
            Set(key, Get(key) + value);
        }

        public void Run(object key)
        {
            var action = (Action)callbacks[key];
            callbacks.Remove(key);
            if (action != null)
                action();
        }
    }
}
