using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ParticleItself : UnityEngine.MonoBehaviour
{
    public float speed;
    private bool once;
    public ParticleItself()
    {
        this.once = true;
    }

    public IEnumerator Start()
    {
        // Randomy sets spin direction and rate; RandomMoveSpeed, in 1..2, scales fade, rise and
        // shrink.
        float Randomy = UnityEngine.Random.Range(-2f, 2f);
        float RandomMoveSpeed = UnityEngine.Random.Range(1f, 2f);
        float tempVar = 0.0001f;
        float a = tempVar;
        Color tempVar2 = ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color;
        Color b = tempVar2;
        float b1;
        // Starts nearly invisible but above zero, so the first pass fades in rather than
        // respawning.
        b.a = b1 = tempVar;
        Color c = ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color = b;
        Vector3 FirstPosition = base.transform.localPosition;
        Vector3 FirstSCale = base.transform.localScale;
        while (true)
        {
            float a1;
            // Once faded out, the particle waits a short random time, then respawns near its first
            // position and scale with the same random offset on x and y.
            if (! (((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color.a > 0))
            {
                yield return new WaitForSeconds(UnityEngine.Random.Range(0.01f, 0.3f));
                float RandomFix = UnityEngine.Random.Range(-0.2f, 0.2f);
                // Sets world position from the saved local position, so this only matches when the
                // parent sits at the origin.
                base.transform.position = new Vector3((FirstPosition.x + RandomFix), (FirstPosition.y + RandomFix), 0);
                base.transform.localScale = new Vector3((FirstSCale.x + RandomFix), (FirstSCale.y + RandomFix), 0);
                float tempVar3 = a = 0.0001f;
                Color tempVar4 = ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color;
                Color d = tempVar4;
                float d1;
                d.a = d1 = tempVar3;
                Color e = ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color = d;
                this.once = true;
            }
            // Fade-in runs while once is set; crossing 0.1 alpha clears it and the fade-out below
            // takes over in the same frame.
            if (this.once) if (! (((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color.a >= 1))
            {
                if (! (((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color.a < 0.1f)) this.once = false;
                // Rises at 0.02 to 0.04 alpha per second, so 0.1 takes about 2.5 to 5 seconds.
                float tempVar5 = a = ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color.a + 0.02f * RandomMoveSpeed * Time.deltaTime;
                Color tempVar6 = ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color;
                Color f = tempVar6;
                float f1;
                f.a = f1 = tempVar5;
                Color g = ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color = f;
            }
            if (! this.once)
            {
                // Fades out at half the fade-in rate, and reaching zero triggers the respawn
                // above.
                float tempVar7 = a = ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color.a - 0.01f * RandomMoveSpeed * Time.deltaTime;
                Color tempVar8 = ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color;
                Color h = tempVar8;
                float h1;
                h.a = h1 = tempVar7;
                Color i = ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color = h;
            }
            base.transform.Rotate(Vector3.back * this.speed * Randomy * Time.deltaTime);
            // Drifts up and shrinks each step; nothing clamps scale, so a long fade could push it
            // negative.
            float tempVar9 = a1 = base.transform.position.y + 0.1f * RandomMoveSpeed * Time.deltaTime;
            Vector3 tempVar10 = base.transform.position;
            Vector3 j = tempVar10;
            float j1;
            j.y = j1 = tempVar9;
            Vector3 k = base.transform.position = j;
            float tempVar11 = a1 = base.transform.localScale.x - 0.02f * RandomMoveSpeed * Time.deltaTime;
            Vector3 tempVar12 = base.transform.localScale;
            Vector3 l = tempVar12;
            float l1;
            l.x = l1 = tempVar11;
            Vector3 m = base.transform.localScale = l;
            float tempVar13 = a1 = base.transform.localScale.y - 0.02f * RandomMoveSpeed * Time.deltaTime;
            Vector3 tempVar14 = base.transform.localScale;
            Vector3 n = tempVar14;
            float n1;
            n.y = n1 = tempVar13;
            Vector3 o = base.transform.localScale = n;
            // Steps at most every 0.01 seconds; movement uses deltaTime, so at lower frame rates
            // each step is still scaled by frame time.
            yield return new WaitForSeconds(0.01f);
        }
    }

    public void Main()
    {
    }
}
