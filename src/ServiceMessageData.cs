/*
 * Pooled queue entry that holds either a Message callback with its Message or a JSON callback with
 * its object; clear() empties the JSON object in place.
 */
using SimpleJson;
using System;

public class ServiceMessageData 
{
    public Action<Pomelo.DotNetClient.Message> messageCallback;
    public Pomelo.DotNetClient.Message message;

    public Action<JsonObject> jsonCallback;
    public JsonObject json;

    public void clear()
    {
        if(json != null)
        {
            json.Clear();
        }
    }
}
