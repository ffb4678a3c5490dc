/*
 * Routes analytics events to GA once Init has picked a profile by name from Profiles. It activates
 * only when a profile matches and the game runs outside the Unity editor. On activation it passes
 * the profile's keys to GA.API.Submit.SetupKeys and sets the build label. The Track overloads
 * forward design and business events.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameAnalyticsApiProxy : ApiProxy
{
    public List<GameAnalyticsApiProxyProfile> Profiles;

    private GameAnalyticsApiProxyProfile ActiveProfile;

    public GameAnalyticsApiProxy()
    {
    }

    public override void Init(string _profileName)
    {
        ActiveProfile = FindProfileByName(_profileName, Profiles);
        if (ActiveProfile == null)
        {
            Debug.LogError("GameAnalyticsApiProxy Did not found a profile to use and will not be activated");
            return;
        }

        if (Application.isEditor)
        {
            Debug.Log("GameAnalyticsApiProxy not activated because game is running in editor");
            return;
        }

        Debug.Log("GameAnalyticsApiProxy activated");
        activated = true;

        GA.API.Submit.SetupKeys(ActiveProfile.GameKey, ActiveProfile.SecretKey);

        // Version "1.2" with profile "Live" gives the build "1.2_Live".
        GA.SettingsGA.Build = GameSettings.Instance.version + "_" + _profileName;
        GA.SettingsGA.DebugMode = false;
    }

    public GameAnalyticsApiProxyProfile FindProfileByName(string _name, List<GameAnalyticsApiProxyProfile> _profiles)
    {
        // The first profile whose Name matches exactly wins; if none matches, the method returns
        // null.
        int i, iMax = _profiles.Count;

        for (i = 0; i < iMax; ++i)
        {
            GameAnalyticsApiProxyProfile profile = _profiles[i];
            if (profile.Name == _name)
                return profile;
        }

        return null;
    }

    public override void Track(string _eventName, float _value)
    {
        // A zero value is sent as a plain event with no value attached; any other value, including
        // a negative one, is attached.
        if (_value != 0)
        {
            GA.API.Design.NewEvent(_eventName, _value);
        }
        else
        {
            GA.API.Design.NewEvent(_eventName);
        }
    }

    public override void Track(string _eventName, string _currency, int _amount)
    {
        GA.API.Business.NewEvent(_eventName, _currency, _amount);
    }
}
