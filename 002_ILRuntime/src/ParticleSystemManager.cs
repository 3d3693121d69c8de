/*
 * Finds one ParticleSystem and one TrailRenderer for an effect object and offers play, stop, pause
 * and resume control over them. Awake fills any field that was left empty in the inspector. Every
 * control method does nothing for a component that was not found.
 */
using UnityEngine;

/// <summary>
/// 粒子管理
/// </summary>
public class ParticleSystemManager : MonoBehaviour
{
    public ParticleSystem MainParticleSystem;
    public TrailRenderer trailRenderer;

    public void Awake()
    {
        GetTrailRenderer();
        GetFirstParticleSystem();
    }

    /// <summary>
    /// The search order is the inspector value first, then this object, then the first direct child
    /// that has a ParticleSystem. Grandchildren are not searched, and the field stays null if
    /// nothing matches.
    /// </summary>
    private void GetFirstParticleSystem()
    {
        if (MainParticleSystem != null)
            return;
        MainParticleSystem = this.GetComponent<ParticleSystem>();

        if (MainParticleSystem != null)
            return;
        var childCount = this.transform.childCount;
        if (childCount > 0)
        {
            for (var i = 0; i < childCount; i++)
            {
                var chil = this.transform.GetChild(i);
                MainParticleSystem = chil.GetComponent<ParticleSystem>();
                if (MainParticleSystem != null)
                    return;
            }
        }
    }

    private void GetTrailRenderer()
    {
        if (trailRenderer != null)
            return;
        // GetComponentInChildren checks this object before its descendants and by default skips
        // inactive ones.
        trailRenderer = this.gameObject.GetComponentInChildren<TrailRenderer>();
    }

    /// <summary>
    /// 播放
    /// </summary>
    public void Play()
    {
        if (MainParticleSystem != null)
        {
            // Clearing, then stopping, then playing restarts the effect from empty instead of
            // continuing existing particles. The trail is cleared as well, so no old streak
            // remains.
            MainParticleSystem.Clear();
            MainParticleSystem.Stop();
            MainParticleSystem.Play();
        }
        if (trailRenderer != null)
        {
            trailRenderer.Clear();
        }
    }

    /// <summary>
    /// 停止
    /// </summary>
    public void Stop()
    {
        if (MainParticleSystem != null)
        {
            // Unlike Play, this leaves the trail untouched.
            MainParticleSystem.Stop();
            MainParticleSystem.Clear();
        }
    }

    /// <summary>
    /// 暂停
    /// </summary>
    public void Pause()
    {
        if (MainParticleSystem != null)
        {
            MainParticleSystem.Pause();
        }
    }

    /// <summary>
    /// 恢复粒子状态
    /// </summary>
    public void Resume()
    {
        if (MainParticleSystem != null)
        {
            // Play after Pause continues from the paused state, because nothing is cleared here.
            MainParticleSystem.Play();
        }
    }
}
