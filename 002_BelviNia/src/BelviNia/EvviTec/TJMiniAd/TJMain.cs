/*
 * Serves cross-promotion data read from a JSON file under StreamingAssets: an app list for icons
 * and interstitials, and promo placements looked up by key. Init stores the key and loads;
 * FreshAdData reloads everything whichever kind it names. Icon and interstitial keep separate
 * counters that the Fresh methods advance and At wraps by the list length, so the two walk the
 * same apps independently. No image file is read: every sprite is a new 1×1 texture named after
 * its field in the JSON.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using BelviNia.EvviTec.Tools;

namespace BelviNia.EvviTec.TJMiniAd
{
    /// <summary>
    /// 互推: the promotion list from StreamingAssets/TJMiniAd.json. Icon and interstitial each
    /// walk the app list with their own index.
    /// </summary>
    public class TJMain : BelviNia.Tools.TJLogger
    {
        public static readonly TJMain Instance = new TJMain();

        string appKey;
        List<TJDataItem> apps = new List<TJDataItem>();
        Dictionary<string, TJPromoDataItem> promos = new Dictionary<string, TJPromoDataItem>();
        /// <summary>
        /// The show counters only number log lines; the two indices only grow and are wrapped when
        /// read.
        /// </summary>
        int iconIndex, insertIndex, iconShows, insertShows;

        public void Init(string appKey)
        {
            this.appKey = appKey;
            Load();
        }

        /// <summary>
        /// Reads the list again; a missing or broken file leaves it empty.
        /// </summary>
        void Load()
        {
            // Cleared first so a reload replaces the lists rather than appending to them.
            apps.Clear();
            promos.Clear();
            try
            {
                // Any failure while reading or parsing, such as a missing "apps" or "promo" key,
                // goes to the catch below; items added before it stay.
                JsonData data = JsonMapper.ToObject(ConfigUtil.ReadConfig(Application.streamingAssetsPath + "/TJMiniAd.json"));
                JsonData list = data["apps"];
                for (int i = 0; i < list.Count; i++)
                {
                    JsonData a = list[i];
                    apps.Add(new TJDataItem { name = (string)a["name"], link = (string)a["link"], iconSprite = Blank((string)a["icon"]), insertSprite_portrait = Blank((string)a["insert"]) });
                }
                foreach (string key in data["promo"].Keys)
                {
                    JsonData p = data["promo"][key];
                    promos[key] = new TJPromoDataItem { sprite = Blank((string)p["image"]), link = (string)p["link"] };
                }
                TJLog("互推数据加载完成(" + appKey + "): " + apps.Count + "个应用");
            }
            catch (Exception e)
            {
                TJLogError("互推数据读取失败: " + e.Message);
            }
        }

        static Sprite Blank(string name)
        {
            Sprite s = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
            s.name = name;
            return s;
        }

        TJDataItem At(int index)
        {
            // With 3 apps, index 4 gives apps[1]; an empty list gives null.
            return apps.Count > 0 ? apps[index % apps.Count] : null;
        }

        void Open(TJDataItem item)
        {
            if (item == null)
            {
                TJLogError("没有可打开的互推链接");
                return;
            }
            TJLog("打开互推链接: " + item.link);
            Application.OpenURL(item.link);
        }

        public bool isIconReady() { return apps.Count > 0; }
        public TJDataItem GetIconData() { return At(iconIndex); }
        public void ShowIconEvent()
        {
            if (isIconReady()) TJLog("展示互推Icon: " + GetIconData().name + ", 第" + (++iconShows) + "次");
        }
        /// <summary>
        /// Without an item, opens the current icon app; with an empty list Open only logs.
        /// </summary>
        public void OpenIconUrl(TJDataItem item = null) { Open(item ?? GetIconData()); }
        public void FreshIcon() { iconIndex++; }

        public bool isInsertReady() { return apps.Count > 0; }
        public TJDataItem GetInsertData() { return At(insertIndex); }
        public void ShowInsertEvent()
        {
            if (isInsertReady()) TJLog("展示互推插屏: " + GetInsertData().name + ", 第" + (++insertShows) + "次");
        }
        public void OpenInsertUrl(TJDataItem item) { Open(item ?? GetInsertData()); }
        public void FreshInsert() { insertIndex++; }

        public bool isPromoReady(string key) { return promos.ContainsKey(key); }
        public TJPromoDataItem GetPromoData(string key)
        {
            TJPromoDataItem item;
            promos.TryGetValue(key, out item);
            return item;
        }

        public void FreshAdData(ADTYPE type)
        {
            TJLog("重新请求互推数据: " + type);
            // Reloads both lists whatever the type and keeps the indices, so they may land on a
            // different app if the count changed.
            Load();
        }
    }
}
