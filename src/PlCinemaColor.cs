/*
 * On start, copies the RGB of this object's SpriteRenderer onto every SpriteRenderer in its
 * hierarchy except objects named "Eye", leaving each one's own alpha unchanged.
 */
using UnityEngine;

public class PlCinemaColor : MonoBehaviour {
    
    private bool once;
    private float rr;
    private float gg;
    private float bb;
    private float aa;

    public virtual void Start()
    {
        room();
    }
    
    public virtual void  room (){
        
            rr = ((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).color.r;
            gg = ((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).color.g;
            bb = ((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).color.b;
            
            // The result includes this object's own renderer, and by default it skips inactive
            // children.
            SpriteRenderer[] Sps = gameObject.GetComponentsInChildren<SpriteRenderer>();
            
            foreach(SpriteRenderer Sp in Sps)
            {
            	if (Sp.gameObject.name != "Eye")
            	{
                  // Color is a struct, so it is copied, edited and assigned back.
                  Color col = Sp.color;
                  col.r = rr;
                  col.g = gg;
                  col.b = bb;
                  Sp.color = col;
            	}
            }

    }
    
    public virtual void Main (){
    }
}
