//Parallax backgrounds that scroll endlessly by changing the offset of the Renderer's material texture.

using UnityEngine;

public class ParallaxScroll : MonoBehaviour {
 
 //Create a public variable for the scrolling speed of the object that you can adjust in
 //the inspector depending on which layer of background it is on.
 public float HorizontalScrollingSpeed;
 public float VerticalScrollingSpeed;
 
 void Start() 
    {
    }
 
 //This just scrolls the texture by changing the texture offset every frame depending on
 //the scrolling speed.
 void Update () 
    {
 // Offset follows the camera position, scaled down by 67 horizontally and 40 vertically; a larger
 // speed gives a faster layer.
 renderer.material.mainTextureOffset = new Vector2( 1 - (Camera.main.transform.position.x / 67) * HorizontalScrollingSpeed, 1 - (Camera.main.transform.position.y / 40 ) * VerticalScrollingSpeed);
 }
}
