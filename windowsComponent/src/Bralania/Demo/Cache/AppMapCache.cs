/*
 * Keeps one process-wide store of map images keyed by string, reached through a single lazily
 * created instance. SetImage stores a Bitmap copy under a key not yet present and leaves existing
 * keys untouched; when the store already holds 500 images it first disposes and removes one.
 * GetImage returns a fresh Bitmap copy on a hit and null on a miss. Clean disposes every stored
 * image and starts an empty store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using CtpGgl.Interface;
using CtpGgl.API;
using ValraTix.Core;
using System.Collections.Concurrent;
using System.Xml.Serialization;
using CtpGgglMapWinUI.Cache;
using System.Windows.Forms;

namespace Bralania.Demo.Cache
{
    public sealed class AppMapCache : IMapImageCache
    {
        /// <summary>
        /// SetImage removes one entry when Count reaches this value and then adds one, so the store
        /// never holds more than 500 images.
        /// </summary>
        private const int MAX_POOL_SIZE = 500;

        private static AppMapCache instance = null;
        /// <summary>
        /// Guards the creation of instance inside the Instance getter.
        /// </summary>
        private static readonly object padlock = new object();

        /// <summary>
        /// Static, so every caller shares one store; Clean disposes the held copies and swaps it
        /// out.
        /// </summary>
        private static Dictionary<String, Image> caches = new Dictionary<string, Image>();
        /// <summary>
        /// Private by default, so the Instance getter is the only way to obtain the object.
        /// </summary>
        AppMapCache(){ }

        public static AppMapCache Instance
        {
            get
            {
                // The null check and the creation share one lock, so two threads cannot each
                // create an instance.
                lock(padlock)
                {
                    if(instance == null)
                    {
                        instance = new AppMapCache();
                    }
                    return instance;
                }
            }
        }

   
        public void Clean()
        {
            foreach (Image image in caches.Values)
                image.Dispose();
            caches = new Dictionary<string, Image>();
        }
        public Image GetImage(String key)
        {
            if (caches.Keys.Contains(key))
            {
                Console.WriteLine(String.Format("get cached image with key:{0}",key));
                // The caller gets its own copy, so a later eviction or Clean that disposes the
                // stored image does not touch what was handed out.
                return new Bitmap(caches[key]);
            }
            else
            {
              
                return null;
            }
        }
        public void SetImage(Image image, String key)
        {
            if (!caches.Keys.Contains(key))
            {
                if (caches.Count >= MAX_POOL_SIZE)
                {
                    // The evicted key is whichever comes first in the Dictionary's enumeration,
                    // and Dictionary does not promise that this is the oldest key.
                    String removekey = caches.Select(x => x.Key).FirstOrDefault();
                    if (removekey != null)
                    {
                        Console.WriteLine(String.Format("remove cached image with key:{0}",removekey));
                        caches[removekey].Dispose();
                        caches.Remove(removekey);
                    }
                }
                Console.WriteLine(String.Format("set cached image with key:{0}",key));
                // A copy is stored, so the caller may dispose the image it passed in.
                caches[key] = new Bitmap(image);
            }
        }
    }
}
