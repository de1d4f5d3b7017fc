// The power-up components, which no level uses, at work: a power-up spins, reversed spins back, its
// particles follow its scale, and a Player touching it takes it. Run: dotnet run examples/powerups.cs
#:project ../src/Game.csproj
#:property PublishAot=false
using System;
using UnityEngine;

// The builder adds nothing, so once Start has cleared any earlier run the level is empty and holds
// only the objects made below.
Engine.Start(Console.Out, level => { });

GameObject powerUp = new GameObject("power_up");
CustomizablePowerUp custom = powerUp.AddComponent<CustomizablePowerUp>();
custom.pickUpSound = new AudioClip { name = "pick_up_sound" };
GameObject star = new GameObject("star");
// Setting the parent keeps the star's world position, so the star stays at the origin.
star.transform.parent = powerUp.transform;
star.AddComponent<TakeablePowerUp>();
star.AddComponent<BoxCollider>();
PowerUpRotation rotation = star.AddComponent<PowerUpRotation>();
star.AddComponent<ParticleSystem>();
star.AddComponent<ScaleParticles>();
GameObject player = new GameObject("player") { tag = "Player" };
player.AddComponent<BoxCollider>();

Engine.Run(1);
Engine.Say("angle after 1 s: " + star.transform.eulerAngles);
rotation.SetReverse(true);
Engine.Run(1);
Engine.Say("angle 1 s after SetReverse(true): " + star.transform.eulerAngles);

Engine.Say("particles' start size at scale " + star.transform.lossyScale + ": " + star.GetComponent<ParticleSystem>().startSize);
// lossyScale multiplies down through the parents, so scaling only the power-up to 2 gives the star
// (2, 2, 2).
powerUp.transform.localScale = new Vector3(2, 2, 2);
Engine.Run(0.1f);
Engine.Say("particles' start size at scale " + star.transform.lossyScale + ": " + star.GetComponent<ParticleSystem>().startSize);

// Each object gets OnTriggerEnter with the other's collider, so both need one.
Engine.Contact(player, star);
Engine.Run(0.1f);
Engine.Say("PowerUpManager holds " + PowerUpManager.Instance.powerUps.Count + ": " + string.Join(", ", PowerUpManager.Instance.powerUps.ConvertAll(p => p.gameObject.name)));
// Lookup also finds inactive objects, so only a destroyed power-up counts as gone; Destroy takes
// effect at a frame's end, hence the Run above.
Engine.Say(Engine.Lookup("power_up") ? "the power-up is still there" : "the power-up is gone");
