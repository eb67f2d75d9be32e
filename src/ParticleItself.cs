/*
 * Animates a sprite as a looping particle that rises, shrinks and spins, driven by a coroutine
 * Start that steps after each 0.01-second wait. The spin factor and the speed multiplier are drawn
 * once per instance. Each cycle fades alpha in to at least 0.1 and then fades it out. When alpha
 * reaches zero, the sprite waits a random pause and reappears near its starting position and scale
 * with a small random offset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ParticleItself : UnityEngine.MonoBehaviour
{
    public float speed;
    /// <summary>
    /// True while fading in; false switches to fading out.
    /// </summary>
    private bool once;
    public ParticleItself()
    {
        this.once = true;
    }

    public IEnumerator Start()
    {
        float Randomy = UnityEngine.Random.Range(-2f, 2f);
        float RandomMoveSpeed = UnityEngine.Random.Range(1f, 2f);
        Color color = ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color;
        // Starts just above zero so the respawn check, which fires when alpha is not above 0, is
        // skipped on the first pass.
        color.a = 0.0001f;
        ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color = color;
        Vector3 FirstPosition = base.transform.localPosition;
        Vector3 FirstScale = base.transform.localScale;
        while (true)
        {
            if (! (((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color.a > 0))
            {
                yield return new WaitForSeconds(UnityEngine.Random.Range(0.01f, 0.3f));
                float RandomFix = UnityEngine.Random.Range(-0.2f, 0.2f);
                // One offset in -0.2..0.2 shifts both axes; for example, 0.1 moves (1, 2) to (1.1,
                // 2.1).
                base.transform.position = new Vector3((FirstPosition.x + RandomFix), (FirstPosition.y + RandomFix), 0);
                base.transform.localScale = new Vector3((FirstScale.x + RandomFix), (FirstScale.y + RandomFix), 0);
                color = ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color;
                color.a = 0.0001f;
                ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color = color;
                this.once = true;
            }
            if (this.once) if (! (((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color.a >= 1))
            {
                // Fade-in ends once alpha reaches 0.1, but alpha is still raised on this step.
                if (! (((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color.a < 0.1f)) this.once = false;
                color = ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color;
                // The rate is 0.02 times a value from 1 to 2 per second, so reaching 0.1 takes 2.5
                // to 5 seconds.
                color.a += 0.02f * RandomMoveSpeed * Time.deltaTime;
                ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color = color;
            }
            if (! this.once)
            {
                color = ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color;
                // Fade-out runs at half the fade-in rate, so falling from about 0.1 takes 5 to 10
                // seconds.
                color.a -= 0.01f * RandomMoveSpeed * Time.deltaTime;
                ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color = color;
            }
            base.transform.Rotate(Vector3.back * this.speed * Randomy * Time.deltaTime);
            Vector3 position = base.transform.position;
            position.y += 0.1f * RandomMoveSpeed * Time.deltaTime;
            base.transform.position = position;
            Vector3 scale = base.transform.localScale;
            // Both scale axes shrink by 0.02 times the speed multiplier per second, alongside the
            // upward drift.
            scale.x -= 0.02f * RandomMoveSpeed * Time.deltaTime;
            base.transform.localScale = scale;
            scale = base.transform.localScale;
            scale.y -= 0.02f * RandomMoveSpeed * Time.deltaTime;
            base.transform.localScale = scale;
            // The loop resumes on the first frame after 0.01 seconds, so it usually steps about
            // once per frame.
            yield return new WaitForSeconds(0.01f);
        }
    }

    public void Main()
    {
    }
}
