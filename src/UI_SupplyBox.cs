/*
 * Places air-drop markers on the mini map and the large map. Each HurlSupplyBox event clones both
 * template images by resource URL and keeps the pair, with the drop's world position, in
 * carePackageList. OnUpdate re-places every pair each frame from the current map root scale and
 * offset. The large-map icon is also scaled against the map scale recorded at construction, so it
 * grows with zoom.
 */
using FairyGUI;
using NEventSystem;
using System.Collections.Generic;
using UnityEngine;
using static BattleToClient;

/// <summary>
/// 空投资源类
/// </summary>
public class UI_SupplyBox : FairyGUI.EventDispatcher
{
    /// <summary>
    /// Holds one drop's two icons and its world position, all read-only after construction.
    /// </summary>
    public class SupplyBoxItem
    {
        GImage m_minidata;
        GImage m_maxdata;
        Vector2 supplyBoxPos;
        public SupplyBoxItem(Vector2 supplyBoxPos, GImage m_minidata, GImage m_maxdata)
        {
            this.m_maxdata = m_maxdata;
            this.m_minidata = m_minidata;
            this.supplyBoxPos = supplyBoxPos;
        }
        public GImage Minidata { get { return m_minidata; } }
        public GImage Maxdata { get { return m_maxdata; } }
        public Vector2 SupplyBoxPos { get { return supplyBoxPos; } }
    }
    private UIHudBattlePVP1 _uipvp1;

    List<SupplyBoxItem> carePackageList = new List<SupplyBoxItem>();
    Vector2 maxMapRawScale;
    private NUIExport.hudBattlePVP1.UI_minimap m_minidata;
    private NUIExport.hudBattlePVP1.UI_maxMap m_maxdata;
    public UI_SupplyBox(UIHudBattlePVP1 uipvp1)
    {
        _uipvp1 = uipvp1;
        m_minidata = _uipvp1.mainComp.m_miniMap;
        m_maxdata = _uipvp1.mainComp.m_map;
        //初始状态默认隐藏,收到空投事件时再创建图标
        m_minidata.m_supplybox_s.visible = false;
        m_maxdata.m_map.m_supplybox_b.visible = false;
        InitUI_CarePackage();
        var MaxMapRoot = m_maxdata.m_map.m_map.displayObject.gameObject.transform;
        // Recorded once as the unzoomed reference for icon scaling in OnUpdate.
        this.maxMapRawScale = MaxMapRoot.localScale;
    }


    void InitUI_CarePackage()
    {
        UI.AddListener(OnEvent);
    }

    public void OnUpdate()
    {
        if (carePackageList.Count != 0)
        {
            var MinMapRoot = m_minidata.m_map.displayObject.gameObject.transform;
            var MaxMapRoot = m_maxdata.m_map.m_map.displayObject.gameObject.transform;
            foreach (var item in carePackageList)
            {

                // Position (624, 0) with scale 2 and the root at (-100, 50) gives x = (1024 - 624)
                // / 2 * 2 - 100 = 300 and y = 1024 / 2 * 2 - 50 = 974.
                var minMapPointX = (1024f - item.SupplyBoxPos.x) / 2 * MinMapRoot.localScale.x + MinMapRoot.localPosition.x;
                var minMapPointY = (1024f + item.SupplyBoxPos.y) / 2 * MinMapRoot.localScale.y - MinMapRoot.localPosition.y;

                var minPos = new Vector3(minMapPointX, minMapPointY, 0);
                item.Minidata.position = minPos;
                var maxmapPointX = (1024f - item.SupplyBoxPos.x) / 2 * MaxMapRoot.localScale.x + MaxMapRoot.localPosition.x;
                var maxmapPointY = (1024f + item.SupplyBoxPos.y) / 2 * MaxMapRoot.localScale.y - MaxMapRoot.localPosition.y;
                var maxPos = new Vector3(maxmapPointX, maxmapPointY, 0);
                item.Maxdata.position = maxPos;
                // With the large map zoomed from raw scale 1 to 2, the icon scale becomes 0.5 * 2
                // / 1 = 1, twice its starting size.
                item.Maxdata.SetScale(0.5f * MaxMapRoot.localScale.x / maxMapRawScale.x, 0.5f * MaxMapRoot.localScale.y / maxMapRawScale.y);
            }
        }
    }
    public void OnDispose()
    {
        carePackageList.Clear();
        UI.DelListener(OnEvent);
    }
    private void OnEvent(EventKey key, params object[] event_data)
    {
        if (key.Equal(EventKeyUI.HurlSupplyBox))
        {
            // Only event_data[1], the drop position, is read. The large-map icon is placed at
            // once; the mini-map icon gets its position on the next OnUpdate.
            Vector2 pos = (Vector2)event_data[1];
            var MaxMapRoot = m_maxdata.m_map.m_map.displayObject.gameObject.transform;
            var MinMapRoot = m_minidata.m_map.displayObject.gameObject.transform;
            var maxMapPointX = (1024f - pos.x) / 2 * MaxMapRoot.localScale.x + MaxMapRoot.localPosition.x;
            var maxMapPointY = (1024f + pos.y) / 2 * MaxMapRoot.localScale.y - MaxMapRoot.localPosition.y;

            var maxPos = new Vector3(maxMapPointX, maxMapPointY, 0);
            var maxImage = SetSupplyIcon(m_maxdata.m_map.m_supplybox_b.resourceURL, m_maxdata.m_map);
            var minImage = SetSupplyIcon(m_minidata.m_supplybox_s.resourceURL, m_minidata);

            maxImage.position = maxPos;
            maxImage.visible = true;
            minImage.visible = true;
            carePackageList.Add(new SupplyBoxItem(pos, minImage, maxImage));

        }
    }

    /// <summary>
    /// Returns a hidden, half-scale, centre-pivot copy already added to gParent; the caller shows
    /// it after placing it.
    /// </summary>
    GImage SetSupplyIcon(string url, GComponent gParent)
    {
        var item = UIPackage.CreateObjectFromURL(url).asImage;
        gParent.AddChild(item);
        item.visible = false;
        item.SetPivot(0.5f, 0.5f);
        item.sortingOrder = 4;
        item.SetScale(0.5f, 0.5f);
        return item;
    }
}
