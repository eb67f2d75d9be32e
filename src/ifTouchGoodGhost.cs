/*
 * Gives the ghost a random sprite on Awake and plays its appearance sound on Start. A click stops
 * that sound and plays the death sound. It then adds HurtAmount to Health on the HealthController
 * of the Player-tagged object, counts one more ghost killed, spawns GhostDead at this position and
 * sets GetDestroyed, which Update acts on.
 */
using System;
using UnityEngine;

[Serializable]
public class ifTouchGoodGhost : MonoBehaviour
{
    public bool GetDestroyed;
    public string AppearSound;
    public string DeathSound;
    public float HurtAmount;
    public Transform GhostDead;
    public Sprite[] GhostSprite;

    /// <summary>
    /// Integer Random.Range excludes the upper bound, so any index from 0 to Length-1 can be
    /// picked; an empty array makes the indexing throw.
    /// </summary>
    public virtual void Awake()
    {
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite =
            GhostSprite[UnityEngine.Random.Range(0, GhostSprite.Length)];
    }

    public virtual void Start()
    {
        AudioController.Play(AppearSound, 1f, 0f, 0f);
    }

    public virtual void OnMouseDown()
    {
        AudioController.Stop(AppearSound);
        AudioController.Play(DeathSound, 1f, 0f, 0f);
        ((HealthController)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(HealthController))).Health =
            ((HealthController)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(HealthController)))
            .Health + HurtAmount;
        ((HealthController)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(HealthController)))
            .GhostKilled =
            ((HealthController)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(HealthController)))
            .GhostKilled + 1;
        Instantiate(GhostDead, transform.position, Quaternion.Euler(0f, 0f, 0f));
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
