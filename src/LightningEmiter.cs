/*
 * Drives a legacy particle emitter that draws one or more Lightning bolts for a set time. Start
 * can gather child bolts. It then emits enough particles for all bolts, gives each bolt its own
 * slice, and sets one timer for the lifetime and another for reshaping. UpdateLighting joins each
 * bolt's regenerated particles in the same order as the slices. When the lifetime ends, the
 * particles are cleared, the bolts are hidden and the object is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class LightningEmiter : MonoBehaviour {
    public bool getLightningsFromChildren;
    public Lightning[] lightnings;

    public float time;
    public float delta;

    void Start()
    {
        if (getLightningsFromChildren)
        {
            lightnings = GetLightningsFromChildren();
        }

        StartLightning();

        Timer t = Timer.Create<DummyTimer>(this.gameObject);
        t.SetTime(time);
        t.OnTimeIsUp += OnTimeIsUp;

        Timer deltaTimer = Timer.Create<DummyTimer>(this.gameObject);
        deltaTimer.SetTime(delta);
        // Reshapes every bolt when delta elapses.
        deltaTimer.OnTimeIsUp += (Timer timer) => UpdateLighting();
    }


    private void OnTimeIsUp(Timer t)
    {
        StopLightning();
        Destroy(this.gameObject);        
    }


    public void UpdateLighting() {

        List<Particle> temp = new List<Particle>(lightnings.Length);
        
        foreach(Lightning l in lightnings) {
            temp.AddRange(l.GetParticles());
        }
        
        particleEmitter.particles = temp.ToArray();
    }


    public void StartLightning() {

        int particleCount = 0;

        foreach (Lightning l in lightnings)
        {
            particleCount += l.particleCount;
        }

        particleEmitter.Emit(particleCount);
        List<Particle> temp = new List<Particle>(particleEmitter.particles);
        particleCount = 0;


        foreach (Lightning l in lightnings)
        {
            // Slices follow array order: counts 10 and 5 give particles 0–9 to the first bolt and
            // 10–14 to the second.
            l.SetParticles(temp.GetRange(particleCount, l.particleCount).ToArray());
            particleCount += l.particleCount;
            l.gameObject.active = true;
        }

    }

    public void StopLightning()
    {
        particleEmitter.ClearParticles();

        foreach (Lightning l in lightnings)
        {
            l.gameObject.active = false;
        }
    }


    private Lightning[] GetLightningsFromChildren()
    {
        List<Lightning> lightnings = new List<Lightning>();

        foreach (Lightning l in GetComponentsInChildren<Lightning>())
        {
            lightnings.Add(l);
        }


        // Bolts already in the field are appended after the children, so a bolt present in both is
        // listed twice.
        lightnings.AddRange(this.lightnings);

        return lightnings.ToArray();
    }

}
