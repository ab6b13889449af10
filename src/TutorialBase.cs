/*
 * A base for tutorial overlays: Unity's Awake, Start and Update calls forward to virtual hooks
 * that subclasses can override. The default hooks look up child objects, then reset the overlay
 * with the focus and description hidden and both item buttons clickable. Each frame they show the
 * shadow only while hideShadow is false and mouse button 0 is not held.
 */
using UnityEngine;

public class TutorialBase : MonoBehaviour
{
    protected GameObject    gameobject_shadow;
    protected Transform     transform_focus;
    protected GameObject    button_item_0;
    protected GameObject    button_item_1;
    protected UILabel       label_descript;

    protected bool hideShadow;

    void Awake ()
    {
        onAwake();
    }

    void Update ()
    {
        onUpdate();
    }

    void Start ()
    {
        onStart();
    }

    protected virtual void onAwake ()
    {
        // The lookups run in Awake, so the fields are set before onStart uses them; a missing
        // child makes these lines throw.
        transform_focus     = transform.FindChild( "focus" );
        gameobject_shadow   = transform.FindChild( "sprite_shadow" ).gameObject;
        button_item_0       = transform.FindChild( "TopRight/button_item_0" ).gameObject;
        button_item_1       = transform.FindChild( "TopRight/button_item_1" ).gameObject;
        label_descript      = transform.FindChild( "label_descript" ).GetComponent<UILabel>();
        
        transform.FindChild( "ItemUsefocus" ).gameObject.SetActive( false );
    }

    protected virtual void onUpdate ()
    {
        // hideShadow lets a subclass keep the shadow off whatever the input.
        gameobject_shadow.SetActive( !hideShadow && !Input.GetMouseButton( 0 ) );
    }

    protected virtual void onStart ()
    {
        label_descript.gameObject.SetActive( false );
        button_item_0.GetComponent<BoxCollider2D>().enabled = true;
        button_item_1.GetComponent<BoxCollider2D>().enabled = true;
        transform_focus.gameObject.SetActive( false );
    }
}
