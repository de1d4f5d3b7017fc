/*
 * Runs an ingredient-adding scene as a fixed chain of steps, where each ingredient becomes usable
 * only after the previous one has finished. Public methods named after each ingredient remove that
 * item's Drag component and tween it to a pouring pose. When the move ends, iTween's oncomplete
 * sends the matching *_action name to this object, and that method runs as a coroutine. Each
 * coroutine swaps sorting orders, plays particles and sounds, and fills or reveals something in
 * the bowl. It then sends the item away, calls Celebrations, and adds ButtonEffect and Drag to the
 * next item. The chain is flour, sugar, baking_powder, salt, milk, syrup, egg1, egg2, butter_plate
 * and then beater, whose two coroutines stir until the mix is opaque and then load the next scene.
 * All state lives in scene objects that are looked up by name with GameObject.Find each time they
 * are needed.
 */
using UnityEngine;
using System.Collections;

public class ingredients_scene : MonoBehaviour {
	/// <summary>
	/// Puts the scene in its before-pouring state. The indication sprites, egg shells in the bowl,
	/// yolks and the mixing layer get alpha 0, and the flour and milk layers get height 0 so the
	/// later ScaleTo calls to y 1 grow them from nothing. The flour layer keeps x 0.8, the width
	/// that mixing later flips between 0.8 and -0.8. Assigning a Vector2 to localScale sets z to 0.
	/// </summary>
	void Start () {
		// indications
		GameObject.Find("indication1").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		GameObject.Find("indication2").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		GameObject.Find("indication3").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		// newly added ingredients
		GameObject.Find ("flour_layer_in_bowl").transform.localScale = new Vector2 (0.8f, 0f);
		GameObject.Find ("milk_layer_in_bowl").transform.localScale = new Vector2 (1f, 0f);
		GameObject.Find ("egg1_in_bowl").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("egg2_in_bowl").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("egg1_yolk").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("egg2_yolk").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("mixing_layer").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
	}
	/// <summary>
	/// Starts the flour pour. Removing Drag first stops the player moving the bag while the
	/// 1-second rotate and move run together. When the move ends, iTween sends flour_action to this
	/// object.
	/// </summary>
	public void flour () {
		// flour hold
		Destroy(GameObject.Find("flour").GetComponent<Drag>());
		
		// flour rotate
		iTween.RotateTo(GameObject.Find("flour"),iTween.Hash("z", 70.9725f, "time", 1f, "easetype", iTween.EaseType.linear));
		
		// flour move
		iTween.MoveTo(GameObject.Find("flour"),iTween.Hash("x", 1.220602f, "y", 0.3345406f, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "flour_action", "oncompletetarget", gameObject));	
		
	}
	/// <summary>
	/// Sorting orders 4 and 6 draw the pouring layer above the bag. Particles start first, the
	/// sound follows 0.25 seconds later, and after another 0.25 seconds the bowl layer grows from
	/// height 0 to 1 over 2 seconds. Orders 10 and 11 later lift both the bag and the layer back
	/// above the bowl before the bag turns upright and slides to x 5.56.
	/// </summary>
	IEnumerator flour_action () {
		yield return new WaitForSeconds(0.1f);
		
		// flour down
		GameObject.Find("flour").GetComponent<Renderer>().sortingOrder = 4;
		
		// flour layer on top
		GameObject.Find("flour_layer").GetComponent<Renderer>().sortingOrder = 6;
		
		// flour particles
		GameObject.Find("flour_particles").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(0.25f);
		
		// sound
		GameObject.Find("powder_sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.25f);
		
		// flour layer
		iTween.ScaleTo(GameObject.Find("flour_layer_in_bowl"),iTween.Hash("y", 1f, "time", 2f, "easetype", iTween.EaseType.linear));
		// This wait matches the 2-second ScaleTo, so the particles stop just as the layer is full.
		yield return new WaitForSeconds(2f);
		
		// flour particles
		GameObject.Find("flour_particles").GetComponent<ParticleSystem>().Stop();
		
		// flour left
		GameObject.Find("flour").GetComponent<Renderer>().sortingOrder = 10;
		
		// flour_layer down
		GameObject.Find("flour_layer").GetComponent<Renderer>().sortingOrder = 11;
		yield return new WaitForSeconds(0.25f);
		
		// sound
		GameObject.Find("powder_sound").GetComponent<AudioSource>().Stop();
		
		// flour rotate
		iTween.RotateTo(GameObject.Find("flour"),iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
		
		// flour move
		iTween.MoveTo(GameObject.Find("flour"),iTween.Hash("x", 5.56f, "time", 1f, "easetype", iTween.EaseType.linear));
		
		// compliment
		Celebrations ();
		
		// next item
		yield return new WaitForSeconds(2.5f);
		// The next item unlocks 2.5 seconds after the celebration, by which time this one has
		// left. Adding Drag is what lets the player pick up the sugar, and sugar() removes it
		// again.
		GameObject.Find("sugar").AddComponent<ButtonEffect>();
		GameObject.Find("sugar").AddComponent<Drag>();
	}
	/// <summary>
	/// Same hold, tilt and move pattern as flour; the move ends in sugar_action.
	/// </summary>
	public void sugar () {
		// hold
		Destroy(GameObject.Find("sugar").GetComponent<Drag>());
		
		// rotate
		iTween.RotateTo(GameObject.Find("sugar"),iTween.Hash("z", -146.9086f, "time", 1f, "easetype", iTween.EaseType.linear));
		
		// move
		iTween.MoveTo(GameObject.Find("sugar"),iTween.Hash("x", -0.4997401f, "y", 0.3581786f, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "sugar_action", "oncompletetarget", gameObject));
		
	}
	/// <summary>
	/// Shakes the sugar instead of growing a layer. A pingPong path tween with 0.1-second legs
	/// drives the box back and forth along sugar_path while the particles and particles_sound play.
	/// </summary>
	IEnumerator sugar_action () {
		yield return new WaitForSeconds(0.1f);
		// bring down
		GameObject.Find("sugar").GetComponent<Renderer>().sortingOrder = 4;
		
		// sugar move
		iTween.MoveTo(GameObject.Find("sugar"),iTween.Hash("path",iTweenPath.GetPath("sugar_path"),"time", 0.1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		
		// particles
		GameObject.Find("particles_sound").GetComponent<AudioSource>().Play();
		GameObject.Find("sugar_particles").GetComponent<ParticleSystem>().Play();
		// After 2 seconds everything stops. iTween.Stop has to come before the return tweens,
		// because the looping path tween would otherwise keep driving the box's position.
		yield return new WaitForSeconds(2f);
		
		// sugar stop particles
		GameObject.Find("sugar_particles").GetComponent<ParticleSystem>().Stop();
		
		// sound
		GameObject.Find("particles_sound").GetComponent<AudioSource>().Stop();
		
		// sugar stop
		iTween.Stop(GameObject.Find("sugar"));
		
		// bring up
		GameObject.Find("sugar").GetComponent<Renderer>().sortingOrder = 10;
		yield return new WaitForSeconds(0.5f);
		
		// sugar rotate
		iTween.RotateTo(GameObject.Find("sugar"),iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
		
		// sugar move
		iTween.MoveTo(GameObject.Find("sugar"),iTween.Hash("x", -5.39f, "time", 1f, "easetype", iTween.EaseType.linear));
		
		// compliment
		Celebrations ();
		
		// next item
		yield return new WaitForSeconds(2.5f);
		GameObject.Find("baking_powder").AddComponent<ButtonEffect>();
		GameObject.Find("baking_powder").AddComponent<Drag>();
	}
	/// <summary>
	/// Same pattern; the move ends in baking_powder_action.
	/// </summary>
	public void baking_powder () {
		// baking_powder hold
		Destroy(GameObject.Find("baking_powder").GetComponent<Drag>());
		
		// baking_powder rotate
		iTween.RotateTo(GameObject.Find("baking_powder"),iTween.Hash("z", -132.0639f, "time", 1f, "easetype", iTween.EaseType.linear));
		
		// baking_powder move
		iTween.MoveTo(GameObject.Find("baking_powder"),iTween.Hash("x", -0.8393915f, "y", 0.6178017f, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "baking_powder_action", "oncompletetarget", gameObject));	
		
	}
	/// <summary>
	/// Pours without a bowl layer. Particles run for 0.75 + 2.5 seconds, and the sound starts 0.75
	/// seconds in and stops 0.75 seconds after the particles. The tin waits one more second before
	/// turning upright and leaving to x -5.39.
	/// </summary>
	IEnumerator baking_powder_action () {
		yield return new WaitForSeconds(0.1f);
		
		// bring down
		GameObject.Find("baking_powder").GetComponent<Renderer>().sortingOrder = 4;
		
		// baking_powder particles
		GameObject.Find("baking_powder_particles").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(0.75f);
		
		// sound
		GameObject.Find("powder_sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(2.5f);
		
		// baking_powder particles
		GameObject.Find("baking_powder_particles").GetComponent<ParticleSystem>().Stop();
		
		// bring up
		GameObject.Find("baking_powder").GetComponent<Renderer>().sortingOrder = 10;
		yield return new WaitForSeconds(0.75f);
		
		// sound
		GameObject.Find("powder_sound").GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds(1f);
		
		// baking_powder rotate
		iTween.RotateTo(GameObject.Find("baking_powder"),iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
		
		// baking_powder move
		iTween.MoveTo(GameObject.Find("baking_powder"),iTween.Hash("x", -5.39f, "time", 1f, "easetype", iTween.EaseType.linear));
		
		// compliment
		Celebrations ();
		
		// next item
		yield return new WaitForSeconds(2.5f);
		GameObject.Find("salt").AddComponent<ButtonEffect>();
		GameObject.Find("salt").AddComponent<Drag>();
	}
	/// <summary>
	/// Same pattern with the same tilt angle as sugar; the move ends in salt_action.
	/// </summary>
	public void salt () {
		// hold
		Destroy(GameObject.Find("salt").GetComponent<Drag>());
		
		// rotate
		iTween.RotateTo(GameObject.Find("salt"),iTween.Hash("z", -146.9086f, "time", 1f, "easetype", iTween.EaseType.linear));
		
		// move
		iTween.MoveTo(GameObject.Find("salt"),iTween.Hash("x", -0.4674047f, "y", 0.2925838f, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "salt_action", "oncompletetarget", gameObject));
		
	}
	/// <summary>
	/// Mirrors sugar_action with salt_path and salt_particles, including the iTween.Stop that ends
	/// the pingPong loop before the salt returns.
	/// </summary>
	IEnumerator salt_action () {
		yield return new WaitForSeconds(0.1f);
		
		// bring down
		GameObject.Find("salt").GetComponent<Renderer>().sortingOrder = 4;
		
		// salt move
		iTween.MoveTo(GameObject.Find("salt"),iTween.Hash("path",iTweenPath.GetPath("salt_path"),"time", 0.1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		
		// particles
		GameObject.Find("particles_sound").GetComponent<AudioSource>().Play();
		GameObject.Find("salt_particles").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(2f);
		
		// stop particles
		GameObject.Find("salt_particles").GetComponent<ParticleSystem>().Stop();
		
		// sound
		GameObject.Find("particles_sound").GetComponent<AudioSource>().Stop();
		
		// salt stop
		iTween.Stop(GameObject.Find("salt"));
		
		// bring up
		GameObject.Find("salt").GetComponent<Renderer>().sortingOrder = 10;
		yield return new WaitForSeconds(0.5f);
		
		// rotate
		iTween.RotateTo(GameObject.Find("salt"),iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
		
		// move
		iTween.MoveTo(GameObject.Find("salt"),iTween.Hash("x", -5.39f, "time", 1f, "easetype", iTween.EaseType.linear));
		
		// compliment
		Celebrations ();
		
		// next item
		yield return new WaitForSeconds(2.5f);
		GameObject.Find("milk").AddComponent<ButtonEffect>();
		GameObject.Find("milk").AddComponent<Drag>();
	}
	/// <summary>
	/// Same pattern; the move ends in milk_action.
	/// </summary>
	public void milk () {
		// milk hold
		Destroy(GameObject.Find("milk").GetComponent<Drag>());
		
		// milk rotate
		iTween.RotateTo(GameObject.Find("milk"),iTween.Hash("z", 112.2002f, "time", 1f, "easetype", iTween.EaseType.linear));
		
		// milk move
		iTween.MoveTo(GameObject.Find("milk"),iTween.Hash("x", 1.099094f, "y", 0.4056264f, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "milk_action", "oncompletetarget", gameObject));	
		
	}
	/// <summary>
	/// Mirrors flour_action step for step with the milk objects and liquid_sound. The milk layer
	/// grows from height 0 to 1 over 2 seconds, and the carton leaves to x 5.56.
	/// </summary>
	IEnumerator milk_action () {
		yield return new WaitForSeconds(0.1f);
		
		// milk down
		GameObject.Find("milk").GetComponent<Renderer>().sortingOrder = 4;
		
		// milk layer on top
		GameObject.Find("milk_layer").GetComponent<Renderer>().sortingOrder = 6;
		
		// milk particles
		GameObject.Find("milk_particles").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(0.25f);
		
		// sound
		GameObject.Find("liquid_sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.25f);
		
		// milk layer
		iTween.ScaleTo(GameObject.Find("milk_layer_in_bowl"),iTween.Hash("y", 1f, "time", 2f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(2f);
		
		// milk particles
		GameObject.Find("milk_particles").GetComponent<ParticleSystem>().Stop();
		
		// milk left
		GameObject.Find("milk").GetComponent<Renderer>().sortingOrder = 10;
		
		// milk_layer down
		GameObject.Find("milk_layer").GetComponent<Renderer>().sortingOrder = 11;
		yield return new WaitForSeconds(0.25f);
		
		// sound
		GameObject.Find("liquid_sound").GetComponent<AudioSource>().Stop();
		
		// milk rotate
		iTween.RotateTo(GameObject.Find("milk"),iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
		
		// milk move
		iTween.MoveTo(GameObject.Find("milk"),iTween.Hash("x", 5.56f, "time", 1f, "easetype", iTween.EaseType.linear));
		
		// compliment
		Celebrations ();
		
		// next item
		yield return new WaitForSeconds(2.5f);
		GameObject.Find("syrup").AddComponent<ButtonEffect>();
		GameObject.Find("syrup").AddComponent<Drag>();
	}
	/// <summary>
	/// Same pattern; the move ends in syrup_action.
	/// </summary>
	public void syrup () {
		// syrup hold
		Destroy(GameObject.Find("syrup").GetComponent<Drag>());
		
		// syrup rotate
		iTween.RotateTo(GameObject.Find("syrup"),iTween.Hash("z", -121.6244f, "time", 1f, "easetype", iTween.EaseType.linear));
		
		// syrup move
		iTween.MoveTo(GameObject.Find("syrup"),iTween.Hash("x", -0.9853151f, "y", 0.2721536f, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "syrup_action", "oncompletetarget", gameObject));	
		
	}
	/// <summary>
	/// Same timing structure as baking_powder_action, with the syrup objects and liquid_sound.
	/// Particles run 2.75 seconds, the bottle rises, the sound stops 0.75 seconds later, and the
	/// bottle leaves to x -5.65.
	/// </summary>
	IEnumerator syrup_action () {
		yield return new WaitForSeconds(0.1f);
		
		// bring down
		GameObject.Find("syrup").GetComponent<Renderer>().sortingOrder = 4;
		
		// syrup particles
		GameObject.Find("syrup_particles").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(0.75f);
		
		// sound
		GameObject.Find("liquid_sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(2f);
		
		// syrup particles
		GameObject.Find("syrup_particles").GetComponent<ParticleSystem>().Stop();
		
		// bring up
		GameObject.Find("syrup").GetComponent<Renderer>().sortingOrder = 10;
		yield return new WaitForSeconds(0.75f);
		
		// sound
		GameObject.Find("liquid_sound").GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds(0.25f);
		
		// syrup rotate
		iTween.RotateTo(GameObject.Find("syrup"),iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
		
		// syrup move
		iTween.MoveTo(GameObject.Find("syrup"),iTween.Hash("x", -5.65f, "time", 1f, "easetype", iTween.EaseType.linear));
		
		// compliment
		Celebrations ();
		
		// indication
		yield return new WaitForSeconds(2.5f);
		// Along with unlocking egg1, the second indication becomes fully opaque.
		GameObject.Find("indication2").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		GameObject.Find("egg1").AddComponent<ButtonEffect>();
		GameObject.Find("egg1").AddComponent<Drag>();
	}
	/// <summary>
	/// Egg moves use islocal, so the target is in the parent's space. They take 0.5 seconds and do
	/// not rotate.
	/// </summary>
	public void egg1 () {
		// hold
		Destroy(GameObject.Find("egg1").GetComponent<Drag>());
		
		// move
		iTween.MoveTo(GameObject.Find("egg1"),iTween.Hash("x", 3.208736f, "y", 1.587f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "egg1_action", "oncompletetarget", gameObject));	
		
	}
	/// <summary>
	/// Cracks the egg in two 0.25-second stages. First the shell swaps by name to the cracked frame
	/// and the yolk appears with the cracking sound. Then the shell and yolk vanish and
	/// egg1_in_bowl shows, so the egg seems to land in the bowl. There is no Celebrations call
	/// here; that waits for the second egg.
	/// </summary>
	IEnumerator egg1_action () {
		yield return new WaitForSeconds(0.1f);
		
		// bring down
		GameObject.Find("egg1").GetComponent<Renderer>().sortingOrder = 4;
		
		// crack the egg
		GameObject.Find("egg1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("egg1").GetComponent<tk2dSprite>().GetSpriteIdByName("Untitled-4_0020_egg-crack"));
		GameObject.Find("egg1_yolk").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		GameObject.Find("egg_cracking_sound").GetComponent<AudioSource>().Play();
		
		yield return new WaitForSeconds(0.25f);
		
		// add to mix
		GameObject.Find("egg1").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		GameObject.Find("egg1_yolk").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		GameObject.Find("egg1_in_bowl").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		
		yield return new WaitForSeconds(0.25f);
		
		// indication
		GameObject.Find("indication3").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		// The second egg unlocks only 0.5 seconds after the first lands, and indication3 shows at
		// the same moment.
		GameObject.Find("egg2").AddComponent<ButtonEffect>();
		GameObject.Find("egg2").AddComponent<Drag>();
	}
	public void egg2 () {
		// hold
		Destroy(GameObject.Find("egg2").GetComponent<Drag>());
		
		// move
		iTween.MoveTo(GameObject.Find("egg2"),iTween.Hash("x", 3.423706f, "y", 1.597f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "egg2_action", "oncompletetarget", gameObject));	
		
	}
	/// <summary>
	/// Same crack sequence as egg1_action. After it, the egg bowl follows egg_bowl_path over 1
	/// second and the step is celebrated.
	/// </summary>
	IEnumerator egg2_action () {
		yield return new WaitForSeconds(0.1f);
		
		// bring down
		GameObject.Find("egg2").GetComponent<Renderer>().sortingOrder = 4;
		
		// crack the egg
		GameObject.Find("egg2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("egg2").GetComponent<tk2dSprite>().GetSpriteIdByName("Untitled-4_0020_egg-crack"));
		GameObject.Find("egg2_yolk").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		GameObject.Find("egg_cracking_sound").GetComponent<AudioSource>().Play();
		
		yield return new WaitForSeconds(0.25f);
		
		// add to mix
		GameObject.Find("egg2").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		GameObject.Find("egg2_yolk").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		GameObject.Find("egg2_in_bowl").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		yield return new WaitForSeconds(0.25f);
		
		// move egg_bowl
		iTween.MoveTo(GameObject.Find("egg_bowl"),iTween.Hash("path",iTweenPath.GetPath("egg_bowl_path"), "time", 1f, "easetype", iTween.EaseType.linear));
		
		// compliment
		Celebrations ();
		
		// next item
		yield return new WaitForSeconds(2.5f);
		GameObject.Find("butter_plate").AddComponent<ButtonEffect>();
		GameObject.Find("butter_plate").AddComponent<Drag>();
	}
	/// <summary>
	/// Same pattern; the move ends in butter_plate_action.
	/// </summary>
	public void butter_plate () {
		// hold
		Destroy(GameObject.Find("butter_plate").GetComponent<Drag>());
		
		// rotate
		iTween.RotateTo(GameObject.Find("butter_plate"),iTween.Hash("z", 11.5974f, "time", 1f, "easetype", iTween.EaseType.linear));
		
		// move
		iTween.MoveTo(GameObject.Find("butter_plate"),iTween.Hash("x", 1.241941f, "y", 0.161f, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "butter_plate_action", "oncompletetarget", gameObject));	
		
	}
	/// <summary>
	/// Tips the butter into the bowl. The plate goes to order 3 and the two pieces to orders 4 and
	/// 5, so both pieces draw above the plate.
	/// </summary>
	IEnumerator butter_plate_action () {
		yield return new WaitForSeconds(0.1f);
		
		// bring down
		GameObject.Find("butter_plate").GetComponent<Renderer>().sortingOrder = 3;
		GameObject.Find("butter1_on_plate").GetComponent<Renderer>().sortingOrder = 4;
		GameObject.Find("butter2_on_plate").GetComponent<Renderer>().sortingOrder = 5;
		// Reparenting to items detaches the pieces from the plate, so they stay behind when the
		// plate slides off. It also means the islocal targets below are read in the items object's
		// space.
		GameObject.Find("butter1_on_plate").transform.parent = GameObject.Find("items").transform;
		GameObject.Find("butter2_on_plate").transform.parent = GameObject.Find("items").transform;
		yield return new WaitForSeconds(0.25f);
		
		// The pieces land one after the other with easeOutBack overshoot. Each drop sound plays
		// 0.25 seconds after its piece starts moving, halfway through that piece's 0.5-second
		// tween.
		iTween.MoveTo(GameObject.Find("butter2_on_plate"),iTween.Hash("x", 0.8285913f, "y", -0.4742535f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds(0.25f);
		
		GameObject.Find("item_drop_sound").GetComponent<AudioSource>().Play();
		iTween.RotateTo(GameObject.Find("butter1_on_plate"),iTween.Hash("z", 28.7612f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("butter1_on_plate"),iTween.Hash("x", 0.5049262f, "y", -0.4174891f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds(0.25f);
		
		GameObject.Find("item_drop_sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.25f);
		
		// butter_plate rotate
		iTween.RotateTo(GameObject.Find("butter_plate"),iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
		
		// butter_plate move
		iTween.MoveTo(GameObject.Find("butter_plate"),iTween.Hash("x", 5.89f, "time", 1f, "easetype", iTween.EaseType.linear));
		
		// compliment
		Celebrations ();
		
		// next item
		yield return new WaitForSeconds(2.5f);
		// The beater slides in to local x 3.712996 and becomes draggable only after that
		// 0.5-second tween has had time to end.
		iTween.MoveTo(GameObject.Find("beater"),iTween.Hash("x", 3.712996f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("beater").AddComponent<ButtonEffect>();
		GameObject.Find("beater").AddComponent<Drag>();
	}
	/// <summary>
	/// Moves the beater to its mixing spot without tilting; the move ends in beater_action1.
	/// </summary>
	public void beater () {
		// hold
		Destroy(GameObject.Find("beater").GetComponent<Drag>());
		
		// move
		iTween.MoveTo(GameObject.Find("beater"),iTween.Hash("x", 0.4525911f, "y", 0.7479954f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "beater_action1", "oncompletetarget", gameObject));
		
	}
	/// <summary>
	/// Lowers and tilts the beater into the bowl over 0.5 seconds, then starts a looping ShakeScale
	/// and the mixing sound. Both coroutines are started by name because StopCoroutine with a
	/// string stops only coroutines started that way, and beater_action2 relies on this to end
	/// mixing.
	/// </summary>
	IEnumerator beater_action1 () {
		yield return new WaitForSeconds(0.1f);
		
		// bring down
		GameObject.Find("beater").GetComponent<Renderer>().sortingOrder = 4;
		
		// rotate & move
		iTween.RotateTo(GameObject.Find("beater"),iTween.Hash("z", 8.6249f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("beater"),iTween.Hash("y", -0.08382145f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		
		// shake
		iTween.ShakeScale(GameObject.Find("beater"),iTween.Hash("x", 0.025f, "y", 0.025f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		
		// sound
		GameObject.Find("mixing_sound").GetComponent<AudioSource>().Play();
		
		// mixing
		StartCoroutine("mixing");
		
		// item add
		StartCoroutine("beater_action2");
		
	}
	/// <summary>
	/// Animates stirring by flipping the bowl sprites horizontally. After 0.25 seconds their x
	/// scale turns negative, and after another 0.25 seconds it returns. The coroutine then starts a
	/// fresh copy of itself, so one cycle lasts 0.5 seconds and repeats until
	/// StopCoroutine("mixing").
	/// </summary>
	IEnumerator mixing () {
		yield return new WaitForSeconds(0.25f);
		// The flour layer keeps magnitude 0.8 to match the width set in Start. The butter pieces
		// dropped in the previous step flip along with the rest.
		GameObject.Find("flour_layer_in_bowl").transform.localScale = new Vector2 (-0.8f, 1f);
		GameObject.Find("egg1_in_bowl").transform.localScale = new Vector2 (-1f, 1f);
		GameObject.Find("egg2_in_bowl").transform.localScale = new Vector2 (-1f, 1f);
		GameObject.Find("butter1_on_plate").transform.localScale = new Vector2 (-1f, 1f);
		GameObject.Find("butter2_on_plate").transform.localScale = new Vector2 (-1f, 1f);
		GameObject.Find("mixing_layer").transform.localScale = new Vector2 (-1f, 1f);
		yield return new WaitForSeconds(0.25f);
		GameObject.Find("flour_layer_in_bowl").transform.localScale = new Vector2 (0.8f, 1f);
		GameObject.Find("egg1_in_bowl").transform.localScale = new Vector2 (1f, 1f);
		GameObject.Find("egg2_in_bowl").transform.localScale = new Vector2 (1f, 1f);
		GameObject.Find("butter1_on_plate").transform.localScale = new Vector2 (1f, 1f);
		GameObject.Find("butter2_on_plate").transform.localScale = new Vector2 (1f, 1f);
		GameObject.Find("mixing_layer").transform.localScale = new Vector2 (1f, 1f);
		// Each restart is also started by name, so the string-based stop still reaches the newest
		// copy.
		StartCoroutine("mixing");
		
	}
	/// <summary>
	/// Fills the mix gradually. Each pass waits 0.1 seconds, and while mixing_layer alpha is below
	/// 0.9 it waits another 0.1 seconds, adds 0.03 and restarts itself. Starting from alpha 0, that
	/// takes about 30 passes of 0.2 seconds each, roughly 6 seconds of stirring.
	/// </summary>
	IEnumerator beater_action2 () {
		yield return new WaitForSeconds(0.1f);
		
		if (GameObject.Find("mixing_layer").GetComponent<tk2dSprite>().color.a < 0.9f) {
			yield return new WaitForSeconds(0.1f);
			
			// item add
			GameObject.Find("mixing_layer").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,GameObject.Find("mixing_layer").GetComponent<tk2dSprite>().color.a + 0.03f);	
			StartCoroutine("beater_action2");
		}
		
		else {
			yield return new WaitForSeconds(0.1f);
			// The finish runs only when alpha is strictly above 0.9, and its first act is to snap
			// alpha to 1.
			if (GameObject.Find("mixing_layer").GetComponent<tk2dSprite>().color.a > 0.9f) {
				yield return new WaitForSeconds(0.1f);
				
				// add
				GameObject.Find("mixing_layer").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);	
				
				// sound
				GameObject.Find("mixing_sound").GetComponent<AudioSource>().Stop();
				
				// stop
				iTween.Stop(GameObject.Find("beater"));
				// Stopping the beater's tweens ends the looping shake, and stopping mixing by name
				// ends the flip loop.
				StopCoroutine("mixing");
				
				// remove
				Destroy(GameObject.Find("butter1_on_plate"));
				Destroy(GameObject.Find("butter2_on_plate"));
				
				// beater left
				iTween.Stop(GameObject.Find("beater"));
				// The shake was halted partway, so the scale is reset to 1 before the beater lifts
				// back to y 0.7479954, the height it arrived at in beater(). The beater then
				// leaves to x 5.650657.
				GameObject.Find("beater").transform.localScale = new Vector2 (1f, 1f);	
				iTween.MoveTo(GameObject.Find("beater"),iTween.Hash("y", 0.7479954f, "time", 0.5f, "easetype", iTween.EaseType.linear));
				yield return new WaitForSeconds(0.5f);
				
				// move away
				iTween.MoveTo(GameObject.Find("beater"),iTween.Hash("x", 5.650657f, "time", 1f, "easetype", iTween.EaseType.linear));
				
				// celebrate
				Celebrations ();
				
				// After the celebration, the bowl leaves along bowl_path over 1 second. One second
				// later an interstitial ad is shown and the scene with build index 9 loads.
				yield return new WaitForSeconds(1.5f);
				
				// move bowl
				iTween.MoveTo(GameObject.Find("bowl"),iTween.Hash("path",iTweenPath.GetPath("bowl_path"), "time", 1f, "easetype", iTween.EaseType.easeInSine));
				
				yield return new WaitForSeconds(1f);
				
				// next scene
				AdManager.Instance.ShowAdMobInterstitial();
				Application.LoadLevel(9);
				StopCoroutine("beater_action2");
			}
		}
	}
	/// <summary>
	/// Shared feedback for each finished step: plays the AudioSource on the object named great and
	/// starts the task particles.
	/// </summary>
	void Celebrations() {
		GameObject.Find("great").GetComponent<AudioSource>().Play();
		GameObject.Find("task_particles").GetComponent<ParticleSystem>().Play();
	}
	void Update () {
	
	}
}
