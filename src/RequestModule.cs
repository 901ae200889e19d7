using System;
using System.Collections.Generic;
using NFramework;
using WelvoLor;
using static NConst.CustomMsg;

/// <summary>
/// Requests other players make of the local player arrive as rows of its BeRequestRecord (guid,
/// name, type, sex, request type, expiry, other name). Each new row is offered to the registered
/// processers until one takes it; the one that does answers through the callback, which sends
/// custom 501 [request type, name, 1 yes / 0 no].
/// </summary>
public static class RequestModule
{
    public class Request
    {
        public REQUESTTYPE type;
        public string source;
    }

    static readonly List<Func<Request, Action<bool>, bool>> s_Processers = new List<Func<Request, Action<bool>, bool>>();

    public static void AddRequestProcesser(Func<Request, Action<bool>, bool> processer)
    {
        s_Processers.Add(processer);
    }

    public static void RemoveRequestProcesser(Func<Request, Action<bool>, bool> processer)
    {
        s_Processers.Remove(processer);
    }

    public static void RegistNetCallbacks()
    {
        GameManager.RecordChanged += OnRecordChanged;
    }

    static void OnRecordChanged(SocketEvent e, ObjectID id, string record, VarList args)
    {
        if (e != SocketEvent.E_ON_RECORD_ADD_ROW || record != FriendShipData.Record.BeRequestRecord || id != NetworkManager.GameClient.PlayerIdent())
        {
            return;
        }
        var player = NetworkManager.GameClient.GetCurrentPlayer();
        for (int row = args.GetInt(2), end = row + args.GetInt(3); row < end; ++row)
        {
            var request = new Request {
                type = (REQUESTTYPE)player.QueryRecordInt(record, row, 4),
                source = player.QueryRecordString(record, row, 1),
            };
            foreach (var processer in s_Processers.ToArray())
            {
                if (processer(request, accept => Answer(request, accept)))
                {
                    break;
                }
            }
        }
    }

    static void Answer(Request request, bool accept)
    {
        VarList args = VarList.Alloc();
        args.AddInt(501);
        args.AddInt((int)request.type);
        args.AddString(request.source);
        args.AddInt(accept ? 1 : 0);
        NetworkManager.SendCustom("501", ref args);
    }
}
