/*
 * Gathers the game scene's parts in public fields: each controller, each screen, the audio and the
 * camera follower. The other classes reach one another through it, as in
 * controler.ct_game.reachCheckPoint or controler.myAudio.playSound, instead of holding their own
 * links. Nothing here assigns the fields, and one left empty fails only where it is first used.
 */
using UnityEngine;

/// <summary>
/// Links the parts of the game scene.
/// </summary>
public class Controler : MonoBehaviour {
	public CT_Game ct_game;
	public CT_GetReady ct_getReady;
	public CT_Biker ct_biker;
	public CT_Motor ct_motor;
	public Audio myAudio;
	public TeachUI teachUI;
	public CT_BikerAnimation ct_bikerAnimation;
	public CT_CheckPoint ct_checkPoint;
	public CT_Coin ct_coin;
	public CT_Particle ct_particle;
	public FollowMotor followMotor;
	public CT_Start ct_start;
	public CT_MotorCheck ct_motorCheck;
	public CT_End ct_end;
	public CT_Result ct_result;
	public CT_Acceleration ct_acceleration;
	public GamingDisplayUI gamingDisplayUI;
	public GamingClickUI gamingClickUI;
	public ResultDisplayUI resultDisplayUI;
	public PauseDisplayUI pauseDisplayUI;
	public DieClickUI dieClickUI;
	public LoadingUI loadingUI;
	public CT_Mission ct_mission;
	public CT_LightMapping ct_lightMapping;
	public CT_Pause ct_pause;
	public ResultClickUI resultClickUI;
	public CT_Material ct_material;
	public CommonClickUI commonClickUI;
}
