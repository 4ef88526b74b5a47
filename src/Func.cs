/*
 * Gathers static helpers used across the game. One group loads prefabs, sets layers and builds
 * animation curves, joints, physics materials and clamped velocities. Another reads
 * GameData.bigMapIndex and smallMapIndex to look up coin rewards from tiered tables that all share
 * one shape. The remaining helpers map level pairs to a single index, build low-bit masks, look up
 * sine and cosine for a few fixed angles, and find the ground point or skeleton joints of an
 * object. None of them keeps state between calls.
 */
using UnityEngine;
using System;

public class Func : MonoBehaviour {
    public static GameObject resourceLoad(string s) {
        // Returns null when no asset exists at the path or when it is not a GameObject, because of
        // the as cast.
        return Resources.Load(s) as GameObject;
    }

    public static void setLayer(GameObject obj, string sign) {
        // GetComponentsInChildren includes obj itself, so the root and every descendant get the
        // layer.
        foreach (Transform tf in obj.GetComponentsInChildren<Transform>()) {
            tf.gameObject.layer = LayerMask.NameToLayer(sign);
        }
    }

    /// <summary>
    /// Builds a there-and-back pulse: start at 0, end at time, held until time+stay, then back to
    /// start at 2*time+stay. With time 0.2 and stay 0.1 the keys fall at 0, 0.2, 0.3 and 0.5.
    /// </summary>
    public static AnimationCurve getCurve(float time, float start, float end, float stay) {
        AnimationCurve animationCurve = new AnimationCurve();
        animationCurve.AddKey(0f, start);
        animationCurve.AddKey(time, end);
        animationCurve.AddKey(time + stay, end);
        animationCurve.AddKey(2 * time + stay, start);
        return animationCurve;
    }

    public static AnimationCurve getCurve(float time, float start, float end) {
        // The same pulse with a fixed hold of 0.1.
        return getCurve(time, start, end, 0.1f);
    }

    public static int compareMap (int a, int b) {
		return 3;
	}

    /// <summary>
    /// Tier table whose shape getCoinCount, getStarCoin and getCompleteLevel share. A smallMapIndex
    /// up to 2, 5, 8, 11 or above picks 1, 1.2, 1.6, 2.2 or 3 times the first tier. A bigMapIndex
    /// of 0, 1, 2 or any other value, negatives included, scales that by 1, 4, 9 or 16. Here the
    /// base is 60, so bigMapIndex 2 with smallMapIndex 7 gives 60 × 9 × 1.6 = 864. Every value is
    /// 1.2 times getCoinCount.
    /// </summary>
    public static int getDieCoin() {
        if (GameData.bigMapIndex == 0) {
            if (GameData.smallMapIndex <= 2) {
                return 60;
            } else if (GameData.smallMapIndex <= 5) {
                return 72;
            } else if (GameData.smallMapIndex <= 8) {
                return 96;
            } else if (GameData.smallMapIndex <= 11) {
                return 132;
            } else {
                return 180;
            }
        } else if (GameData.bigMapIndex == 1) {
            if (GameData.smallMapIndex <= 2) {
                return 240;
            } else if (GameData.smallMapIndex <= 5) {
                return 288;
            } else if (GameData.smallMapIndex <= 8) {
                return 384;
            } else if (GameData.smallMapIndex <= 11) {
                return 528;
            } else {
                return 720;
            }    
        } else if (GameData.bigMapIndex == 2) {
            if (GameData.smallMapIndex <= 2) {
                return 540;
            } else if (GameData.smallMapIndex <= 5) {
                return 648;
            } else if (GameData.smallMapIndex <= 8) {
                return 864;
            } else if (GameData.smallMapIndex <= 11) {
                return 1188;
            } else {
                return 1620;
            }
        } else {
            if (GameData.smallMapIndex <= 2) {
                return 960;
            } else if (GameData.smallMapIndex <= 5) {
                return 1152;
            } else if (GameData.smallMapIndex <= 8) {
                return 1536;
            } else if (GameData.smallMapIndex <= 11) {
                return 2112;
            } else {
                return 2880;
            }
        }
    }

    public static int getCoinCount() {
        if (GameData.bigMapIndex == 0) {
            // Base 50 with the same tiers. smallMapIndex 15 in bigMapIndex 0 is pulled down to the
            // first tier and returns 50 instead of 150.
            if (GameData.smallMapIndex <= 2 || GameData.smallMapIndex == 15) {
                return 50;
            } else if (GameData.smallMapIndex <= 5) {
                return 60;
            } else if (GameData.smallMapIndex <= 8) {
                return 80;
            } else if (GameData.smallMapIndex <= 11) {
                return 110;
            } else {
                return 150;
            }
        } else if (GameData.bigMapIndex == 1) {
            if (GameData.smallMapIndex <= 2) {

                return 200;
            } else if (GameData.smallMapIndex <= 5) {
                return 240;
            } else if (GameData.smallMapIndex <= 8) {
                return 320;
            } else if (GameData.smallMapIndex <= 11) {
                return 440;
            } else {
                return 600;
            }    
        } else if (GameData.bigMapIndex == 2) {
            if (GameData.smallMapIndex <= 2) {
                return 450;
            } else if (GameData.smallMapIndex <= 5) {
                return 540;
            } else if (GameData.smallMapIndex <= 8) {
                return 720;
            } else if (GameData.smallMapIndex <= 11) {
                return 990;
            } else {
                return 1350;
            }
        } else {
            if (GameData.smallMapIndex <= 2) {
                return 800;
            } else if (GameData.smallMapIndex <= 5) {
                return 960;
            } else if (GameData.smallMapIndex <= 8) {
                return 1280;
            } else if (GameData.smallMapIndex <= 11) {
                return 1760;
            } else {
                return 2400;
            }
        }
    }

    /// <summary>
    /// Three times getCoinCount in every cell, for example 150 for the first tier of bigMapIndex 0
    /// and 7200 for the top tier of the last group.
    /// </summary>
    public static int getStarCoin() {
        if (GameData.bigMapIndex == 0) {
            if (GameData.smallMapIndex <= 2) {
                return 150;
            } else if (GameData.smallMapIndex <= 5) {
                return 180;
            } else if (GameData.smallMapIndex <= 8) {
                return 240;
            } else if (GameData.smallMapIndex <= 11) {
                return 330;
            } else {
                return 450;
            }
        } else if (GameData.bigMapIndex == 1) {
            if (GameData.smallMapIndex <= 2) {
                return 600;
            } else if (GameData.smallMapIndex <= 5) {
                return 720;
            } else if (GameData.smallMapIndex <= 8) {
                return 960;
            } else if (GameData.smallMapIndex <= 11) {
                return 1320;
            } else {
                return 1800;
            }   
        } else if (GameData.bigMapIndex == 2) {
            if (GameData.smallMapIndex <= 2) {
                return 1350;
            } else if (GameData.smallMapIndex <= 5) {
                return 1620;
            } else if (GameData.smallMapIndex <= 8) {
                return 2160;
            } else if (GameData.smallMapIndex <= 11) {
                return 2970;
            } else {
                return 4050;
            }
        } else {
            if (GameData.smallMapIndex <= 2) {
                return 2400;
            } else if (GameData.smallMapIndex <= 5) {
                return 2880;
            } else if (GameData.smallMapIndex <= 8) {
                return 3840;
            } else if (GameData.smallMapIndex <= 11) {
                return 5280;
            } else {
                return 7200;
            }
        }
    }
	
	/// <summary>
	/// 1.6 times getCoinCount in every cell. bigMapIndex 3 with smallMapIndex 12 gives 800 × 3 ×
	/// 1.6 = 3840.
	/// </summary>
	public static int getCompleteLevel () {
		if (GameData.bigMapIndex == 0) {
            if (GameData.smallMapIndex <= 2) {
                return 80;
            } else if (GameData.smallMapIndex <= 5) {
                return 96;
            } else if (GameData.smallMapIndex <= 8) {
                return 128;
            } else if (GameData.smallMapIndex <= 11) {
                return 176;
            } else {
                return 240;
            }
        } else if (GameData.bigMapIndex == 1) {
            if (GameData.smallMapIndex <= 2) {
                return 320;
            } else if (GameData.smallMapIndex <= 5) {
                return 384;
            } else if (GameData.smallMapIndex <= 8) {
                return 512;
            } else if (GameData.smallMapIndex <= 11) {
                return 704;
            } else {
                return 960;
            }
        } else if (GameData.bigMapIndex == 2) {
            if (GameData.smallMapIndex <= 2) {
                return 720;
            } else if (GameData.smallMapIndex <= 5) {
                return 864;
            } else if (GameData.smallMapIndex <= 8) {
                return 1152;
            } else if (GameData.smallMapIndex <= 11) {
                return 1584;
            } else {
                return 2160;
            }
        } else {
            if (GameData.smallMapIndex <= 2) {
                return 1280;
            } else if (GameData.smallMapIndex <= 5) {
                return 1536;
            } else if (GameData.smallMapIndex <= 8) {
                return 2048;
            } else if (GameData.smallMapIndex <= 11) {
                return 2816;
            } else {
                return 3840;
            }
        }
	}

    /// <summary>
    /// Maps a big and small pair to one of twelve indices. A big value of 0, 1, 2 or any other
    /// value gives the groups 0–2, 3–5, 6–8 or 9–11, and the small value picks the member from
    /// fixed sets, with any unlisted value falling to the last member. For example, big 1 with
    /// small 7 gives 4, and big 1 with small 2 gives 5.
    /// </summary>
    public static int getMapIndex(int big, int small) {
        if (big == 0) {
            if (small == 0 || small == 3 || small == 9 || small == 15 || small == 5 || small == 11) {
				return 0;
			} else if (small == 1 || small == 4 || small == 6 || small == 10 || small == 12) {
				return 1;
			} else {
				return 2;
			}
        } else if (big == 1) {
            if (small == 0 || small == 3 || small == 4 || small == 6 || small == 11) {
                return 3;
            } else if (small == 1 || small == 7 || small == 8 || small == 10 || small == 13) {
                return 4;
            } else {
                return 5;  
            }
        } else if (big == 2) {
            if (small == 0 || small == 2 || small == 6 || small == 10 || small == 12) {
                return 6;
            } else if (small == 3 || small == 8 || small == 9 || small == 11 || small == 13) {
                return 7;
            } else {
                return 8;
            }
        } else {
            if (small == 0 || small == 2 || small == 6 || small == 9 || small == 11) {
                return 9;
            } else if (small == 1 || small == 4 || small == 7 || small == 10 || small == 13) {
                return 10;
            } else {
                return 11;
            }
        }
    }

    //返回一个索引中二进制某位为1(范围0-32)。
    public static int getBitMask(int index) {
        // Sets the lowest index bits: index 3 gives 1|2|4 = 7, zero or a negative index gives 0,
        // and 32 sets all bits, giving -1.
        int result = 0;
        for (int i = 0; i < index; ++i) {
            result = result | (1 << i);
        }
        return result;
    }
    public static void getSinCos(ref float sin, ref float cos, int angle) {
        // Only the listed degree angles are handled, each by one of the three switches. Any other
        // angle leaves sin and cos as the caller passed them.
        switch (angle) {
            case 0: {sin = 0; cos = 1; break;}
            case 90: {sin = 1; cos = 0; break;}
            case 180: {sin = 0; cos = -1; break;}
            case 270: {sin = -1; cos = 0; break;}
        }
        switch (angle) {
            case 15: {sin = 0.2588f; cos = 0.9659f; break;}
            case 10: {sin = 0.1736f; cos = 0.9848f; break;}
            case 5: {sin = 0.08715f; cos = 0.9961f; break;}
            case 6: {sin = 0.1045f; cos = 0.99452f; break;}
            case 2: {sin = 0.03489f; cos = 0.99939f; break;}
        }
        switch (angle) {
            case 70: {sin = 0.9396f; cos = 0.342f; break;}
            case 40: {sin = 0.6427f; cos = 0.766f; break;}
            case 135: {sin = 0.7071f; cos = -0.7071f; break;}
            case 225: {sin = -0.7071f; cos = -0.7071f; break;}
            case 335: {sin = -0.42261f; cos = 0.9063f; break;}
        }
    }

    public static AnimationCurve getDirCurve(float time, float start, float end) {
        // A two-key curve from start at 0 to end at time, with no return leg, unlike getCurve.
        AnimationCurve animationCurve = new AnimationCurve();
        animationCurve.AddKey(0f, start);
        animationCurve.AddKey(time, end);
        return animationCurve;
    }
    
    public static Vector3 getRaycastPoint(Vector3 up) {
        Vector3 standPoint = up;
        RaycastHit hit;
        // Starts 5 units above the point and looks down up to 100 units, so ground slightly above
        // the point is still found. Mask 1 limits hits to layer 0, and with no hit the input point
        // is returned unchanged.
        if (Physics.Raycast(up + new Vector3(0, 5, 0), Vector3.down, out hit, 100f, 1)) {
            standPoint = hit.point;
        }
        return standPoint;
    }

    public static System.Collections.Generic.List<Transform> getJoint(GameObject obj) {
        GameObject skeleton = null;
        System.Collections.Generic.List<Transform> joints = new System.Collections.Generic.List<Transform>();
        foreach (Transform tf in obj.GetComponentsInChildren<Transform>()) {
            // The last transform named Bip01 wins, and obj itself is included in the search. The
            // result lists that node and all of its descendants, so obj must contain a Bip01.
            if (tf.name.Equals("Bip01")) {
                skeleton = tf.gameObject;
            }
        }
        foreach (Transform tf in skeleton.GetComponentsInChildren<Transform>()) {
            joints.Add(tf);
        }
        return joints;
    }

    public static float[] parseCurve(AnimationCurve curve) {
        float[] temp = new float[240];
        for (int i = 0; i < 240; ++i) {
            // The 240 samples at t = i/240 cover 0 to 239/240, so the value at t = 1 itself is
            // never sampled.
            temp[i] = (curve.Evaluate(1f / 240f * i));
        }
        return temp;
    }

    public static JointSpring getSpringJoint() {
        JointSpring temp = new JointSpring();
        temp.spring = 100f;
        temp.damper = 1f;
        return temp;
    }

    public static JointLimits getLimitJoint() {
        JointLimits temp = new JointLimits();
        temp.min = -20;
        temp.max = 20;
        return temp;
    }
    
    public static Vector3 limitVel(Vector3 vel) {
        Vector3 temp = vel;
        float MAX_SPEED = 15f;
        // z and y are each clamped to ±15 keeping their sign, then z is floored at -5, which
        // limits backward speed more tightly; x is untouched. For example, (3, 20, -12) becomes
        // (3, 15, -5).
        if (Mathf.Abs(temp.z) > MAX_SPEED) {
            temp = new Vector3(temp.x, temp.y, Mathf.Abs(temp.z) /temp.z * MAX_SPEED);
        }
        if (Mathf.Abs(temp.y) > MAX_SPEED) {
            temp = new Vector3(temp.x, Mathf.Abs(temp.y) / temp.y * MAX_SPEED, temp.z);    
        }
        if (temp.z < -MAX_SPEED / 3f) {
            temp = new Vector3(temp.x, temp.y, -MAX_SPEED / 3f);
        }
        return temp;
    }

    public static float parseStr(string s) {
        // float.Parse uses the current culture and throws on text it cannot read.
        return float.Parse(s);
    }

    /// <summary>
    /// Plain data for setPhyMaterial. The combine codes are 0 for Maximum, 1 for Minimum and
    /// anything else for Average.
    /// </summary>
    public class PhyMaterial {
        public float bounce;
        public float friction;
        public int bounce_combine;
        public int friction_combine;
        public PhyMaterial(float bounce, float friction, int bounce_combine, int friction_combine) { 
            this.bounce = bounce;
            this.friction = friction;
            this.bounce_combine = bounce_combine;
            this.friction_combine = friction_combine;
        }
    }

    public static void setPhyMaterial(PhysicMaterial phyMaterial, PhyMaterial phyMaterialData) {
        phyMaterial.bounciness = phyMaterialData.bounce;
        // A single friction value fills both the dynamic and the static friction.
        phyMaterial.dynamicFriction = phyMaterialData.friction;
        phyMaterial.dynamicFriction2 = 0f; //确认不用
        phyMaterial.staticFriction = phyMaterialData.friction;
        phyMaterial.staticFriction2 = 0f; // 确认不用
        if (phyMaterialData.bounce_combine == 0) {
            phyMaterial.bounceCombine = PhysicMaterialCombine.Maximum;
        } else if (phyMaterialData.bounce_combine == 1) {
            phyMaterial.bounceCombine = PhysicMaterialCombine.Minimum;
        } else {
            phyMaterial.bounceCombine = PhysicMaterialCombine.Average;
        }
        if (phyMaterialData.friction_combine == 0) {
            phyMaterial.frictionCombine = PhysicMaterialCombine.Maximum;
        } else if (phyMaterialData.friction_combine == 1) {
            phyMaterial.frictionCombine = PhysicMaterialCombine.Minimum;
        } else {
            phyMaterial.frictionCombine = PhysicMaterialCombine.Average;
        }
    }
}
