/*
 * Sets scene lighting per map: a fixed grey ambient light, then colours on skybox and ground
 * materials chosen by big map index and by the map index from Func.getMapIndex. The colour is set
 * on the Material objects themselves, so every renderer using them changes at once.
 */
using UnityEngine;

public class CT_Material : MonoBehaviour {


    public Material snowSkyBox;
    public Material shamoSkyBox;
    public Material shamolu;
    public Material shamolu1;
    public Material shamoShitou;

    public Material chengshiShuimian;
    public Material chengshiSkyBox;
    public void setAmbientLight() {
        // Each channel is 135/255, about 0.53.
        RenderSettings.ambientLight = new Color(135 / 255F, 135 / 255F, 135 / 255F, 1);
    }

    public void setMaterial(int big,int small) {
        setAmbientLight();

        // Big map 3 picks a dark sky for map 10, big map 2 a warmer palette for map 7, and big map
        // 0 one of three sky colours; any other big map gets the grey snow sky.
        if (big == 3) {
            if (Func.getMapIndex(big, small) == 10) {
                snowSkyBox.color = new Color(19 / 255F, 22 / 255F, 27 / 255F, 1);
            }
            else {
                snowSkyBox.color = new Color(150 / 255F, 150 / 255F, 150 / 255F, 1);
            }
        }
        else if (big == 2) {

            if (Func.getMapIndex(big, small) == 7) {
                shamolu.color = new Color(255 / 255F, 236 / 255F, 215 / 255F, 1);
                shamolu1.color = new Color(255 / 255F, 236 / 255F, 215 / 255F, 1);
                shamoShitou.color = new Color(253 / 255F, 253 / 255F, 253 / 255F, 1);
                shamoSkyBox.color = new Color(128 / 255F, 95 / 255F, 69 / 255F, 1);
            }
            else {
                shamolu.color = new Color(190 / 255F, 180 / 255F, 170 / 255F, 1);
                shamolu1.color = new Color(190 / 255F, 180 / 255F, 170 / 255F, 1);
                shamoShitou.color = new Color(185 / 255F, 185 / 255F, 185 / 255F, 1);
                shamoSkyBox.color = new Color(135 / 255F, 132 / 255F, 130 / 255F, 1);
            }
        }
        else if (big == 0) {
            if (Func.getMapIndex(big, small) == 0) {
                chengshiSkyBox.color = new Color(173 / 255F, 126 / 255F, 75 / 255F, 1);
            }
            else if (Func.getMapIndex(big, small) == 1) {
                chengshiSkyBox.color = new Color(135 / 255F, 135 / 255F, 135 / 255F, 1);
            }
            else {
                chengshiSkyBox.color = new Color(5 / 255F, 9 / 255F, 17 / 255F, 1);
            }
        }
        else {
            snowSkyBox.color = new Color(150 / 255F, 150 / 255F, 150 / 255F, 1);
        }
    }


}
