/*
 * Singleton for store traffic over Service. The constructor subscribes once to the item-update
 * push and passes each update to every handler registered here. Shop queries, purchases, quick
 * buys and equip calls are sent through Service. Their callbacks run when Service's queue is
 * drained in update(), while the skin list is built from config with no network call.
 */
using Client.Game.Handler;
using Entity;
using Pomelo.DotNetClient;
using Server.Game.Handler;
using System;
using System.Collections.Generic;
using UnityEngine.Events;

/// <summary>
/// 存储相关消息网络交互
/// </summary>
public class StoreProxy
{
    // 商城物品消息推送
    private HashSet<Action<Message>> _onUpdateItemHandler = new HashSet<Action<Message>>();

    private StoreProxy()
    {
        // Registered once, when Instance is first read; Service.on keeps the first callback for a
        // route, so an earlier registration of this route would win.
        Service.inst.on(Route.ON_UPDATE_ITEM, OnUpdateItemInternal);
    }

    private static StoreProxy _instance = null;

    public static StoreProxy Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new StoreProxy();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 物品道具发生了更新
    /// </summary>
    /// <param name="msg"></param>
    private void OnUpdateItemInternal(Message msg)
    {
        // A handler added twice runs once, since a HashSet holds each delegate only once.
        // Registering or unregistering from inside a handler changes the set during the foreach,
        // which throws InvalidOperationException.
        foreach (var action in this._onUpdateItemHandler)
        {
            action(msg);
        }
    }

    /// <summary>
    /// 注册物品道具发生更新的回调
    /// </summary>
    /// <param name="action"></param>
    public void RegisterUpdateItemHandler(Action<Message> action)
    {
        _onUpdateItemHandler.Add(action);
    }

    /// <summary>
    /// 取消注册更新方法
    /// </summary>
    /// <param name="action"></param>
    public void UnRegisterUpdateItemHandler(Action<Message> action)
    {
        _onUpdateItemHandler.Remove(action);
    }

    /// <summary>
    /// 查看商店的某一类商品
    /// 返回批量的商品，类型为 物品ID：物品包含可以购买的价格列表
    /// </summary>
    /// <param name="type"></param>
    /// <param name="callback"></param>
    public void ListStoreItems(StoreType type, UnityAction<Server.Game.Handler.queryItem> callback)
    {
        // The StoreType value is sent as its uint.
        Client.Game.Handler.queryItem query = new Client.Game.Handler.queryItem
        {
            ShopType = (uint)type
        };

        Service.inst.request(Route.QUERY_ITEM, query, (Message msg) =>
        {
            // If data is of another type, `as` yields null and the callback gets null; errcode is
            // not checked here.
            Server.Game.Handler.queryItem body = msg.data as Server.Game.Handler.queryItem;
            callback?.Invoke(body);
        });
    }

    /// <summary>
    /// 查看商店皮肤系统的所有物品，列表
    /// </summary>
    /// <param name="callback"></param>
    public void ListSkinItems(UnityAction<List<SkinItem>> callback)
    {
        // Runs synchronously from config: the callback is invoked before this returns and must not
        // be null.
        List<SkinItem> result = new List<SkinItem>();

        // 读取表格里所有的商品列表
        foreach (ItemVO itemVo in ConfigManager.Instance.Items)
        {
            // 判断是否是 是商城显示物品
            if (itemVo.storePage)
            {
                SkinItem item = Extension.EntityMapping.MapSkinItem(itemVo);
                result.Add(item);
            }
        }   
        
        callback(result);

    }

    /// <summary>
    /// 购买道具
    /// </summary>
    /// <param name="itemIndex">物品在商城的索引</param>
    /// <param name="buyType">购买类型， 1 为金币，2 为钻石</param>
    public void BuyItem(uint itemIndex, uint buyType)
    {
        buyItem buy = new buyItem
        {
            ItemIndex = itemIndex,
            BuyType = buyType
        };
        // Sent as a notify, so there is no reply; a send failure leads to Service's relogin alert.
        Service.inst.notify(Route.BUY_ITEM, buy);
    }

    /// <summary>
    /// 魔法商店快速购买
    /// </summary>
    /// <param name="configId"></param>
    /// <param name="buyType"></param>
    /// <param name="onSuccess"></param>
    /// <param name="onFailure"></param>
    public void QuickBuy(uint configId, uint buyType, UnityAction onSuccess, UnityAction onFailure)
    {
        Client.Game.Handler.quickBuy buy = new Client.Game.Handler.quickBuy
        {
            ConfigId = configId,
            BuyType = buyType
        };
        Service.inst.request(Route.QUICK_BUY, buy, (Message msg) =>
        {
            // A nonzero code calls onFailure after Service's central error handling, which may
            // already have shown a tip.
            if (msg.errcode == 0)
            {
                onSuccess?.Invoke();
            }
            else
            {
                onFailure?.Invoke();
            }
        });
    }

    /// <summary>
    /// 穿戴或脱下装备操作函数
    /// </summary>
    /// <param name="itemConfigId">装备的配置ID</param>
    /// <param name="onSuccess">操作成功</param>
    /// <param name="onFailure">操作失败</param>
    public void DressUpItem(uint itemConfigId, UnityAction onSuccess, UnityAction onFailure)
    {
        dressUpItem dressUp = new dressUpItem
        {
            ConfigId = itemConfigId
        };

        Service.inst.request(Route.DRESS_UP_ITEM, dressUp, (Message msg) =>
        {
            // Same split as QuickBuy: errcode 0 calls onSuccess, anything else calls onFailure.
            if(msg.errcode == 0)
            {
                onSuccess?.Invoke();                
            }
            else
            {
                onFailure?.Invoke();
            }            
        });
    }
}
