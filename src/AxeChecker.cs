/*
 * Runs a scripted scene once three axe objects are gone. The Start coroutine runs five loops in
 * order, and each loop ends when its body flips the bool once. It waits for Axe1, Axe2 and Axe3 to
 * be null, then fades with the main camera's FadeControl and stops the player walking. After the
 * fade, it removes three inventory entries, plays sounds and moves the camera. A second fade
 * restores the camera, shows PlayerAxe, enables AddItemOnEnable, gives walking back and sets
 * OkForFight on Blocker.
 */
using System.Collections;
[System.Serializable]
public class AxeChecker : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject Player;
    public UnityEngine.GameObject PlayerAxe;
    public UnityEngine.GameObject Axe1;
    public UnityEngine.GameObject Axe2;
    public UnityEngine.GameObject Axe3;
    public UnityEngine.GameObject Blocker;
    /// <summary>
    /// Phase switch for Start: each loop runs while once holds one value and ends when its body
    /// flips it, which passes control to the next loop.
    /// </summary>
    bool once;

    public AxeChecker()
    {
        // Must start true so the first loop in Start runs.
        once = true;
    }
    public IEnumerator Start()
    {
        while (once)
        {
            // Unity's == treats destroyed objects as null, so this waits until all three axes are
            // destroyed or were never assigned.
            if (null == Axe1 && null == Axe2 && null == Axe3)
            {
                once = false;
            }
            yield return new UnityEngine.WaitForSeconds(0.01f);
        }
        while (!once)
        {
            ((FadeControl) UnityEngine.Camera.main.GetComponent(typeof(FadeControl))).drawDepth = -400;
            ((FadeControl) UnityEngine.Camera.main.GetComponent(typeof(FadeControl))).enabled = true;
            ((FadeControl) UnityEngine.Camera.main.GetComponent(typeof(FadeControl))).alpha = 0;
            ((FadeControl) UnityEngine.Camera.main.GetComponent(typeof(FadeControl))).fadeSpeed = 1;
            ((FadeControl) UnityEngine.Camera.main.GetComponent(typeof(FadeControl))).fadeOutNoTime();
            ((PointGo2) Player.GetComponent(typeof(PointGo2))).DisableWalking = true;
            // Runs a single pass: setting once here ends this loop after the short delay.
            once = true;
            yield return new UnityEngine.WaitForSeconds(0.01f);
        }
        while (once)
        {
            // Polls every 0.01 s until the fade alpha is no longer below 1; for example, 0.98
            // keeps waiting and 1 proceeds.
            if (!(((FadeControl) UnityEngine.Camera.main.GetComponent(typeof(FadeControl))).alpha < 1))
            {
                AudioController.Play("CombineAxeMusic", 1, 0, 0);
                yield return new UnityEngine.WaitForSeconds(2);
                // Each of the three removals takes whatever entry is last at that moment, so
                // together they drop the last three, spaced one second apart with a sound each.
                AudioController.Play("CombineAxe", 1, 0, 0);
                ((Inventory) UnityEngine.Camera.main.GetComponent(typeof(Inventory))).item.RemoveAt((((Inventory) UnityEngine.Camera.main.GetComponent(typeof(Inventory))).item.Count - 1));
                yield return new UnityEngine.WaitForSeconds(1);
                AudioController.Play("CombineAxe", 1, 0, 0);
                ((Inventory) UnityEngine.Camera.main.GetComponent(typeof(Inventory))).item.RemoveAt((((Inventory) UnityEngine.Camera.main.GetComponent(typeof(Inventory))).item.Count - 1));
                yield return new UnityEngine.WaitForSeconds(1);
                AudioController.Play("CombineAxe", 1, 0, 0);
                ((Inventory) UnityEngine.Camera.main.GetComponent(typeof(Inventory))).item.RemoveAt((((Inventory) UnityEngine.Camera.main.GetComponent(typeof(Inventory))).item.Count - 1));
                ((CameraFollow) UnityEngine.Camera.main.GetComponent(typeof(CameraFollow))).Height = 0.3f;
                ((CameraFollow) UnityEngine.Camera.main.GetComponent(typeof(CameraFollow))).MaxZoom = 1.5f;
                ((CameraFollow) UnityEngine.Camera.main.GetComponent(typeof(CameraFollow))).dampTime = 99;
                yield return new UnityEngine.WaitForSeconds(3);
                ((UnityEngine.Animator) Player.GetComponent(typeof(UnityEngine.Animator))).SetInteger("Position", 6);
                ((FadeControl) UnityEngine.Camera.main.GetComponent(typeof(FadeControl))).fadeSpeed = 1;
                ((FadeControl) UnityEngine.Camera.main.GetComponent(typeof(FadeControl))).fadeIn();
                once = false;
            }
            yield return new UnityEngine.WaitForSeconds(0.01f);
        }
        while (!once)
        {
            // Eight seconds pass between the fade-in and the second fade, with the sound at the
            // midpoint.
            yield return new UnityEngine.WaitForSeconds(4);
            AudioController.Play("bigdish", 1, 0, 0);
            yield return new UnityEngine.WaitForSeconds(4);
            ((FadeControl) UnityEngine.Camera.main.GetComponent(typeof(FadeControl))).enabled = true;
            ((FadeControl) UnityEngine.Camera.main.GetComponent(typeof(FadeControl))).fadeOutNoTime();
            once = true;
            yield return new UnityEngine.WaitForSeconds(0.01f);
        }
        while (once)
        {
            // Same alpha poll as the earlier phase, now waiting on the second fade.
            if (!(((FadeControl) UnityEngine.Camera.main.GetComponent(typeof(FadeControl))).alpha < 1))
            {
                ((CameraFollow) UnityEngine.Camera.main.GetComponent(typeof(CameraFollow))).dampTime = 3;
                ((CameraFollow) UnityEngine.Camera.main.GetComponent(typeof(CameraFollow))).Height = 0.9f;
                ((CameraFollow) UnityEngine.Camera.main.GetComponent(typeof(CameraFollow))).MaxZoom = 2.5f;
                AudioController.Play("pickup", 1, 0, 0);
                ((AddItemOnEnable) GetComponent(typeof(AddItemOnEnable))).enabled = true;
                PlayerAxe.SetActive(true);
                ((UnityEngine.Animator) Player.GetComponent(typeof(UnityEngine.Animator))).SetInteger("Position", 0);
                // Animator Position returns to 0 here, undoing the 6 set earlier; the fade-in
                // starts two seconds later, and walking returns two seconds after that.
                yield return new UnityEngine.WaitForSeconds(2);
                ((FadeControl) UnityEngine.Camera.main.GetComponent(typeof(FadeControl))).fadeIn();
                yield return new UnityEngine.WaitForSeconds(2);
                ((PointGo2) Player.GetComponent(typeof(PointGo2))).DisableWalking = false;
                ((FadeControl) UnityEngine.Camera.main.GetComponent(typeof(FadeControl))).drawDepth = -1000;
                ((FadeControl) UnityEngine.Camera.main.GetComponent(typeof(FadeControl))).enabled = false;
                ((AsmodusFight) Blocker.GetComponent(typeof(AsmodusFight))).OkForFight = true;
                // Ends the last loop, so the coroutine finishes and Start does nothing more.
                once = false;
            }
            yield return new UnityEngine.WaitForSeconds(0.01f);
        }
    }
    public virtual void Main()
    {
    }
}
