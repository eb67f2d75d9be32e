/*
 * Makes a clicked object act as a button. For each enabled action, it plays its sound, briefly
 * shrinks the object, restores its size, waits for the clip length, and then acts. The actions are
 * opening a URL, loading a scene, quitting, activating one object and deactivating another. They
 * run in that order, each with its own sound, squash and wait. The required 2D box collider
 * receives the click, and the required audio source supplies the sound and the wait.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(BoxCollider2D))]
[RequireComponent(typeof(AudioSource))]
public class ifTouch3dText : MonoBehaviour
{
    public bool Link;
    public string Adress;
    public bool Scene;
    public string SceneName;
    public bool Exit;
    public bool ActiveObj;
    public GameObject ObjToActive;
    public bool DeactiveObj;
    public GameObject ObjToDeactive;

    public virtual IEnumerator OnMouseDown()
    {
        if (Link)
        {
            audio.Play();
            ChangeScale(-0.005f, -0.005f);
            yield return new WaitForSeconds(0.2f);
            ChangeScale(0.005f, 0.005f);
            yield return new WaitForSeconds(audio.clip.length);
            Application.OpenURL(Adress);
        }
        if (Scene)
        {
            audio.Play();
            ChangeScale(-0.01f, -0.005f);
            yield return new WaitForSeconds(0.2f);
            ChangeScale(0.01f, 0.005f);
            yield return new WaitForSeconds(audio.clip.length);
            Application.LoadLevel(SceneName);
        }
        if (Exit)
        {
            audio.Play();
            ChangeScale(-0.01f, -0.005f);
            yield return new WaitForSeconds(0.2f);
            ChangeScale(0.01f, 0.005f);
            yield return new WaitForSeconds(audio.clip.length);
            Application.Quit();
        }
        if (ActiveObj)
        {
            audio.Play();
            ChangeScale(-0.01f, -0.005f);
            yield return new WaitForSeconds(0.2f);
            ChangeScale(0.01f, 0.005f);
            yield return new WaitForSeconds(audio.clip.length);
            ObjToActive.SetActive(true);
        }
        if (DeactiveObj)
        {
            audio.Play();
            ChangeScale(-0.01f, -0.005f);
            yield return new WaitForSeconds(0.2f);
            ChangeScale(0.01f, 0.005f);
            yield return new WaitForSeconds(audio.clip.length);
            ObjToDeactive.SetActive(false);
        }
    }

    /// <summary>
    /// Adds the offsets to local x and y. Each action calls this with opposite signs, so the squash
    /// leaves the scale where it started.
    /// </summary>
    private void ChangeScale(float x, float y)
    {
        Vector3 scale = transform.localScale;
        scale.x += x;
        scale.y += y;
        transform.localScale = scale;
    }
}
