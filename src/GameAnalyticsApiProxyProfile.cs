/*
 * Serializable profile holding the GameKey and SecretKey that GameAnalyticsApiProxy passes to
 * SetupKeys.
 */
using System;

[Serializable]
public class GameAnalyticsApiProxyProfile : ApiProxyProfile
{
	public string GameKey = string.Empty;
	public string SecretKey = string.Empty;

	public GameAnalyticsApiProxyProfile()
	{
	}
}
