/*
 * Plays or stops all particle systems on this object, children included, using ScriptManager's
 * cached lookup.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParticleEmmiterControl : MonoBehaviour
{
    public List<ParticleSystem> ParticleSystems
    {
        get { return ScriptManager.GetComponentsSelf<ParticleSystem>(transform); }
    }

    public void Stop()
    {
        ParticleSystems.ForEach(x => { x.Stop(true); });
    }

    public void Start()
    {
        ParticleSystems.ForEach(x => { x.Play(true); });
    }
}
