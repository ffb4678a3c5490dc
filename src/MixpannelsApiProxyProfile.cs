/*
 * Serializable profile carrying the Token that MixpannelsApiProxy assigns to Mixpanel.Token in
 * Init.
 */
using System;

[Serializable]
public class MixpannelsApiProxyProfile : ApiProxyProfile
{
    public string Token = string.Empty;
    public MixpannelsApiProxyProfile()
    {
    }
}
