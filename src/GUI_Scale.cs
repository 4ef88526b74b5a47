/*
 * On Awake, runs GlobalDefine.init, then scales the GUITexture's pixel inset by screenScale, sets
 * its offset to zero and keeps each size at least 1 pixel.
 */
using UnityEngine;

public class GUI_Scale : MonoBehaviour {
    void Awake() {
        GlobalDefine.init();
        
        guiTexture.pixelInset = new Rect(0, 0, 
                    guiTexture.pixelInset.width * GlobalDefine.screenScale.x < 1? 1 : guiTexture.pixelInset.width * GlobalDefine.screenScale.x,
                    guiTexture.pixelInset.height * GlobalDefine.screenScale.y < 1? 1 : guiTexture.pixelInset.height * GlobalDefine.screenScale.y);
    }
}
