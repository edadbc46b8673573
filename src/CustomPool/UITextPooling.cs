/*
 * Recycles UI Text objects through a free list, hiding idle ones by turning their color
 * transparent instead of deactivating them. Init must run first, since it creates the list and may
 * prefill it with preloadAmount hidden copies of the prefab under the spawn parent. Spawn takes
 * the most recently returned instance and makes it white, and Despawn makes one clear and puts it
 * back. Count reports only idle instances, not those handed out.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CustomPool
{
    [System.Serializable]
    public class UITextPooling
    {
        public Text m_prefab;
        public bool autoInstance = true;
        public int preloadAmount = 1;

        private List<Text> _listObjects;
        private Transform m_spawnParent;
        Color clear = Color.clear;
        Color white = Color.white;
        public int Count
        {
            get
            {
                return _listObjects.Count;
            }
        }

        public List<Text> listObjects()
        {
            return _listObjects;
        }
        public void Init(Transform spawnParent = null)
        {

            m_spawnParent = spawnParent;
            _listObjects = new List<Text>();
            if (preloadAmount > 0)
            {
                Text instance;
                for (int i = 0; i < preloadAmount; i++)
                {
                    instance = GameObject.Instantiate(m_prefab, m_spawnParent);
                    instance.color = clear;
                    instance.gameObject.SetActive(true);
                    _listObjects.Add(instance);
                }
            }

        }
        /// <summary>
        /// Pooled instances always come back white, so activeIfInstance only affects a freshly
        /// instantiated Text; with an empty pool and autoInstance false the result is null.
        /// </summary>
        public Text Spawn(bool activeIfInstance = true)
        {
            Text objectOut = null;
            if (_listObjects.Count > 0)
            {
                // Taking from the end makes the pool last-in, first-out and avoids shifting the
                // list.
                objectOut = _listObjects[_listObjects.Count - 1];
                _listObjects.RemoveAt(_listObjects.Count - 1);
                objectOut.color = white;

            }
            else
            {
                if (autoInstance)
                {
                    objectOut = GameObject.Instantiate(m_prefab, m_spawnParent);
                    objectOut.color = (activeIfInstance == false) ? clear : white;
                    objectOut.gameObject.SetActive(true);
                }
            }

            return objectOut;
        }
        public void Despawn(Text t)
        {
            t.color = clear;
            _listObjects.Add(t);
        }
    }
}
