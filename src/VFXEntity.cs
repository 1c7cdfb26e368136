/*
 * A timed effect that, after lifeTime seconds, shuts down its pieces one per frame, fractured
 * objects first with their chunks reset and then particle systems, and finally destroys itself;
 * Init restarts the timer and reactivates every piece.
 */
using UnityEngine;

class VFXEntity : AEntity
{
    private float time;
    public float lifeTime = 1;
    private bool recycling;
    private int index;
    public FracturedObject[] fracturedObjects;
    public ParticleSystem[] particleSystems;
    internal override void Init()
    {
        // A lifeTime of zero or less never starts the countdown, so recycling never begins.
        time = lifeTime;
        recycling = false;
        foreach (var item in fracturedObjects)
        {
            item.gameObject.SetActive(true);
        }
        foreach (var item in particleSystems)
        {
            item.gameObject.SetActive(true);
        }
    }
    private void Update()
    {
        if(time>0)
        {
            time -= Time.deltaTime;
            if(time<=0)
            {
                recycling = true;
                index = 0;
            }
        }
        // Teardown spans frames: with 2 fractured objects and 3 particle systems, five frames
        // deactivate pieces and the sixth calls DestroyEntity.
        if(recycling)
        {
            if (index < fracturedObjects.Length+particleSystems.Length)
            {
                if (index < fracturedObjects.Length)
                {
                    int i = index;
                    fracturedObjects[i].ResetChunks();
                    fracturedObjects[i].gameObject.SetActive(false);
                }else if(index-fracturedObjects.Length < particleSystems.Length)
                {
                    int i = index - fracturedObjects.Length;
                    particleSystems[i].gameObject.SetActive(false);
                }
                index++;
            }
            else
            {
                recycling = false;
                DestroyEntity();
            }
        }
    }
}
