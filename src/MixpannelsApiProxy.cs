/*
 * Routes events to Mixpanel once Init has picked a profile by name from Profiles. Unlike the
 * GameAnalytics proxy, it activates in the editor too. On activation it assigns the profile's
 * Token and resets DistinctID to an empty string. Super properties are set or removed by key in
 * Mixpanel.SuperProperties, and Track logs each event name before sending the event with its data.
 */
using System.Collections.Generic;
using UnityEngine;

public class MixpannelsApiProxy : ApiProxy
{
    public List<MixpannelsApiProxyProfile> Profiles;

    private MixpannelsApiProxyProfile ActiveProfile;

    public MixpannelsApiProxy()
    {
    }

    public override void Init(string _profileName)
    {
        ActiveProfile = FindProfileByName(_profileName, Profiles);
        if (ActiveProfile == null)
        {
            Debug.LogError("MixpannelsApiProxy Did not found a profile to use and will not be activated");
            return;
        }

        Debug.Log("MixpannelsApiProxy activated");
        activated = true;

        Mixpanel.Token = ActiveProfile.Token;
        Mixpanel.DistinctID = string.Empty;
    }

    public MixpannelsApiProxyProfile FindProfileByName(string _name, List<MixpannelsApiProxyProfile> _profiles)
    {
        int i, iMax = _profiles.Count;

        for (i = 0; i < iMax; ++i)
        {
            MixpannelsApiProxyProfile profile = _profiles[i];
            if (profile.Name == _name)
                return profile;
        }

        return null;
    }

    public override void SetSuperProperty(string _key, object _value)
    {
        Mixpanel.SuperProperties[_key] = _value;
    }

    public override void RemoveSuperProperty(string _key)
    {
        Mixpanel.SuperProperties.Remove(_key);
    }

    public override void Track(string _eventName, Dictionary<string, object> _trackData)
    {
        // The event name is logged on every call, not only in the editor.
        Debug.Log("Mixpannels track event:" + _eventName);
        Mixpanel.SendEvent(_eventName, _trackData);        
    }
}
