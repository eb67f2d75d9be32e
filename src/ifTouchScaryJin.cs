/*
 * Gives the object a random sprite on Awake and plays its appearance sound on Start. A click stops
 * that sound, plays the death sound, increments JinKilled on the Player-tagged object's
 * HealthController, spawns JinDead at this position and sets GetDestroyed. Update destroys the
 * object once that flag is set.
 */
using System;
using UnityEngine;

[Serializable]
public class ifTouchScaryJin : MonoBehaviour
{
    public bool GetDestroyed;
    public string AppearSound;
    public string DeathSound;
    public Transform JinDead;
    public Sprite[] JinSprite;

    /// <summary>
    /// An empty JinSprite array makes this index throw.
    /// </summary>
    public virtual void Awake()
    {
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite =
            JinSprite[UnityEngine.Random.Range(0, JinSprite.Length)];
    }

    public virtual void Start()
    {
        AudioController.Play(AppearSound, 1f, 0f, 0f);
    }

    public virtual void OnMouseDown()
    {
        AudioController.Stop(AppearSound);
        AudioController.Play(DeathSound, 1f, 0f, 0f);
        ((HealthController)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(HealthController)))
            .JinKilled =
            ((HealthController)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(HealthController)))
            .JinKilled + 1;
        Instantiate(JinDead, transform.position, Quaternion.Euler(0f, 0f, 0f));
        GetDestroyed = true;
    }

    public virtual void Update()
    {
        if (GetDestroyed)
        {
            Destroy(gameObject);
            return;
        }
    }
}
