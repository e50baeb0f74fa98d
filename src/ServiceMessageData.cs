using SimpleJson;
using System;

/// <summary>
/// Holds exactly one callback-and-argument pair: the Message pair or the JsonObject pair.
/// </summary>
public class ServiceMessageData 
{
    public Action<Pomelo.DotNetClient.Message> function1;
    public Pomelo.DotNetClient.Message param1;

    public Action<JsonObject> function2;
    public JsonObject param2;

    public void clear()
    {
        if(param2 != null)
        {
            param2.Clear();
        }
    }
}
