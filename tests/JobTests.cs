using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>One test a job of ../shared/JOBS.md, in its order.</summary>
public class JobTests : Play
{
    [Fact]
    public void IntroLoadsZombieMainOnceTheClipHasPlayed()
    {
        // A load asked for by a script takes effect only at the end of a frame, when Engine sees
        // SceneManager.pending.
        Scenes.Load("Intro");
        Run(3f);
        Assert.Equal("Intro", Scenes.running);
        Run(0.2f);
        Assert.Equal("ZombieMain", Scenes.running);
    }

    [Fact]
    public void RoundStartsWithTwoZombiesAndAWaveWheneverNoHumanIsLeft()
    {
        StartRound(0.1f);
        Assert.Equal("2", Scenes.amountLabel.text);
        Assert.Equal(Manager.maxHumans, GameManager.humans.Count);
        foreach (var human in GameManager.humans)
        {
            Assert.Contains(human.transform.position, Manager.spawnPoints.Select(point => point.position));
            Assert.Contains(human.target, GameManager.zombieList);
            // Destroy with no delay falls due at the current time, so these humans are removed at
            // the end of the next frame.
            Object.Destroy(human.gameObject);
        }
        GameManager.humans.Clear();
        Run(0.1f);
        Assert.Equal(Manager.maxHumans, GameManager.humans.Count);
        // The last humans turned by the dying horde raise a zombie, and the wave comes for it.
        var dying = Zombie();
        KillHorde();
        foreach (var human in GameManager.humans)
            (human.health, human.transform.position) = (1, dying.transform.position);
        Press(KeyCode.Space);
        Run(0.2f);
        Assert.Equal(Manager.maxHumans, GameManager.humans.Count);
    }

    [Fact]
    public void AxesMoveEveryZombieAtItsSpeedAndAStunnedOneStandsStill()
    {
        StartRound();
        Zombie(1).GetComponent<ZombieScript>().stunned = true;
        var before = Zombie().transform.position;
        var stunnedAt = Zombie(1).transform.position;
        Input.axes["Horizontal"] = Input.axes["Vertical"] = 1;
        Run(0.1f);
        var moved = Zombie().transform.position - before;
        // With speed 5 the step is 0.5, so moved.z must lie within 0.4 to 0.6. With both axes at
        // 1, x must move as far as z, so a diagonal is not scaled down to about 0.35 per axis.
        float step = Zombie().GetComponent<ZombieScript>().speed * 0.1f;
        Assert.InRange(moved.z, 0.8f * step - 1e-4f, 1.2f * step + 1e-4f);
        Assert.Equal(moved.z, moved.x, 4);
        Assert.Equal(stunnedAt, Zombie(1).transform.position);
    }

    [Fact]
    public void ZombiesDecayAndGameManagerKillsThemAtZeroHealth()
    {
        StartRound();
        var zombie = Zombie();
        var script = zombie.GetComponent<ZombieScript>();
        float health = script.health;
        Run(0.1f);
        // Decay at 4 per second over 0.1 s: 100 becomes 99.6, and _RemainingTime becomes 1 -
        // 99.6/100 = 0.004.
        Assert.Equal(health - script.decayRatePerS * 0.1f, script.health, 3);
        Assert.Equal(1 - script.health / script.maxHealth, zombie.GetComponent<MeshRenderer>().material.GetFloat("_RemainingTime"), 4);
        // 0.1 minus one frame's 0.4 drops below zero in the next frame.
        script.health = 0.1f;
        Run(0.1f);
        Assert.True(zombie.GetComponent<Animator>().GetBool("Death"));
        Assert.DoesNotContain(zombie, GameManager.zombieList);
        // The body must outlast 0.9 s after death and be gone by 1.1 s.
        Run(0.9f);
        Assert.True(zombie != null);
        Run(0.2f);
        Assert.True(zombie == null);
    }

    [Fact]
    public void MovementSetsTheZombieAnimatorsTriggersAndBools()
    {
        StartRound();
        var animator = Zombie().GetComponent<Animator>();
        Input.axes["Horizontal"] = 1;
        Input.axes["Vertical"] = -1;
        Run(0.1f);
        Assert.True(animator.GetBool("Right") && animator.GetBool("Down"));
        Assert.False(animator.GetBool("Left") || animator.GetBool("Up"));
        Input.axes["Horizontal"] = -1;
        Input.axes["Vertical"] = 1;
        Run(0.1f);
        Assert.True(animator.GetBool("Left") && animator.GetBool("Up"));
        Assert.False(animator.GetBool("Down"));
    }

    [Fact]
    public void SpacePukesFromTheHeadTowardTheAimAndEachPukeIsGoneAfterTwoSeconds()
    {
        StartRound();
        // Without the fence, and high above the ground, so that no puke lands within two seconds.
        Object.Destroy(Object.FindObjectsOfType<ArenaScript>()[0].gameObject);
        // The fence's Destroy takes effect only at the end of this frame. A zombie 100 above the
        // origin is far past the fence's 20.5, so otherwise it would leave the arena.
        Run(0.1f);
        foreach (var zombie in GameManager.zombieList)
            zombie.transform.position = new Vector3(0, 100, 0);
        Input.axes["HorizontalPuke"] = 1;
        Press(KeyCode.Space);
        // HorizontalPuke of 1 aims the arrow's up along +x.
        Assert.Equal(1, Scenes.arrow.transform.up.x, 4);
        var pukes = Object.FindObjectsOfType<PukeScript>();
        Assert.Equal(2, pukes.Length);
        foreach (var puke in pukes)
        {
            Assert.InRange(Vector3.Distance(puke.transform.position, new Vector3(0, 100, 0)), 0, 1.3f);
            Assert.InRange(puke.GetComponent<Rigidbody>().velocity.x, 0, 12);
        }
        // Each puke must still exist after 1.9 s and be gone by 2.1 s.
        Run(1.9f);
        Assert.Equal(2, Object.FindObjectsOfType<PukeScript>().Length);
        Run(0.2f);
        Assert.Empty(Object.FindObjectsOfType<PukeScript>());
    }

    [Fact]
    public void PukeKillsAHumanAZombieRisesWhereItStoodAndHitsLeaveSplats()
    {
        StartRound();
        var human = PukeOnHuman();
        Assert.True(human == null);
        Assert.DoesNotContain(human, GameManager.humans);
        Run(0.1f);
        Assert.Equal(3, GameManager.zombieList.Count);
        // The destroyed human's Transform still holds its last position, and the third zombie in
        // the list must stand there.
        Assert.Equal(human.transform.position, Zombie(2).transform.position);

        // A splat whose Decay hasn't started yet was left in the last frame.
        Press(KeyCode.Space);
        Decay splat = null;
        for (int frame = 0; splat == null && frame < 20; frame++)
        {
            Run(0.1f);
            // A Decay whose decayTime is still 0 has not yet had the frame that sets it (see the
            // Decay test), so it is the newest splat.
            splat = Object.FindObjectsOfType<Decay>().FirstOrDefault(decay => decay.decayTime == 0);
        }
        var at = splat.transform.position;
        Assert.Equal(0.5f, at.y);
        // The puke that landed sits at the splat's x and z, and Single requires exactly one such
        // puke.
        var landed = Object.FindObjectsOfType<PukeScript>().Single(puke => puke.transform.position.x == at.x && puke.transform.position.z == at.z);
        Run(0.6f);
        Assert.True(landed == null);
        Run(9.3f);
        Assert.True(splat != null);
        Run(0.2f);
        Assert.True(splat == null);
    }

    [Fact]
    public void HumansWalkToTheirZombieAndHitItOncePerAttackTimeUntilItDies()
    {
        StartRound(0.1f);
        var human = GameManager.humans[0];
        var zombie = human.target;
        var agent = human.GetComponent<NavMeshAgent>();
        float distance = Vector3.Distance(human.transform.position, zombie.transform.position);
        Run(0.1f);
        // The agent's speed of 2 over 0.1 s brings the human 0.2 closer.
        Assert.Equal(distance - agent.speed * 0.1f, Vector3.Distance(human.transform.position, zombie.transform.position), 3);

        var script = zombie.GetComponent<ZombieScript>();
        // With no decay, health changes only through hits, so the loop below stops at the first
        // one.
        script.decayRatePerS = 0;
        script.health = script.maxHealth;
        // One unit away is inside the attack range of 1.5.
        human.transform.position = zombie.transform.position + new Vector3(1, 0, 0);
        for (int frame = 0; script.health == script.maxHealth && frame < 20; frame++)
            Run(0.1f);
        Assert.True(agent.isStopped);
        Run(human.waitTime + 0.1f);
        Assert.False(agent.isStopped);
        // That is 0.3 s more, 0.9 s since the hit, short of the attack time of 1, so exactly one
        // hit of 10 has landed: 100 becomes 90.
        Run(human.attackTime - human.waitTime - 0.2f);
        Assert.Equal(script.maxHealth - human.damage, script.health);
        // Health equal to one hit makes the next hit, due within 0.2 s, fatal.
        script.health = human.damage;
        Run(0.2f);
        Assert.DoesNotContain(zombie, GameManager.zombieList);
    }

    [Fact]
    public void AZombieLeavingTheArenaIsElectrocutedAndRemoved()
    {
        StartRound();
        var zombie = Zombie();
        // At x = 30 the zombie is 30 from the fence's centre, beyond 20.5, so the overlap ends.
        zombie.transform.position = new Vector3(30, 1, 0);
        Run(0.1f);
        Assert.True(zombie.GetComponent<ZombieScript>().stunned);
        Assert.True(zombie.GetComponent<Animator>().GetBool("Electrocute"));
        Assert.DoesNotContain(zombie, GameManager.zombieList);
        // Removal must come later than 0.9 s and by 1.2 s.
        Run(0.8f);
        Assert.True(zombie != null);
        Run(0.3f);
        Assert.True(zombie == null);
    }

    [Fact]
    public void CameraEasesOverTheMiddleOfTheHordeAndZoomsToItsSpread()
    {
        StartRound();
        // Both zombies are placed at once, so the camera starts from the same spot for both.
        Zombie(0).transform.position = new Vector3(-8, 1, -10);
        Zombie(1).transform.position = new Vector3(14, 1, 14);
        Run(0.1f);
        // After one frame the camera must be only part of the way toward x = 3, which shows that
        // it eases rather than jumps.
        Assert.InRange(Scenes.camera.transform.position.x, 0.1f, 2.9f);
        Run(5f);
        var at = Scenes.camera.transform.position;
        // The middle of (-8, -10) and (14, 14) is (3, 2).
        Assert.Equal(3, at.x, 2);
        Assert.Equal(2, at.z, 2);
        Assert.Equal(23, Scenes.camera.orthographicSize, 2);
    }

    [Fact]
    public void SpriteStaysFlatFacesItsMotionAndReportsVerticalSpeed()
    {
        var sprite = new GameObject();
        var animator = sprite.AddComponent<Animator>();
        var renderer = sprite.AddComponent<SpriteRenderer>();
        sprite.AddComponent<KeepSpriteStraight>();
        Run(0.1f);
        // The sprite keeps lying flat: Euler(90, 0, 0) turns its up into +z.
        Assert.Equal(Quaternion.Euler(new Vector3(90, 0, 0)), sprite.transform.rotation);
        sprite.transform.position = new Vector3(1, 0, 1);
        Run(0.1f);
        Assert.False(renderer.flipX);
        // A move of +1 in z reports 1, and the move back reports -1; the move toward +x leaves
        // flipX off, and the move toward -x sets it.
        Assert.Equal(1, animator.GetInteger("VerticalSpeed"));
        sprite.transform.position = Vector3.zero;
        Run(0.1f);
        Assert.True(renderer.flipX);
        Assert.Equal(-1, animator.GetInteger("VerticalSpeed"));
    }

    [Fact]
    public void DecayDestroysItsObjectAfterTenToFifteenSeconds()
    {
        var decay = new GameObject().AddComponent<Decay>();
        Run(0.1f);
        Assert.InRange(decay.decayTime, 10f, 15f);
        // The object must outlast decayTime minus 0.1 and be gone 0.2 s later.
        Run(decay.decayTime - 0.2f);
        Assert.True(decay != null);
        Run(0.3f);
        Assert.True(decay == null);
    }

    [Fact]
    public void IntroImageShowsForItsDurationAndTheOutroOnceTheGameIsOver()
    {
        // The intro image covers the first 2 s of the round (introDuration), so it is still shown
        // here and hidden 0.2 s later.
        StartRound(2f);
        Assert.True(Scenes.intro.gameObject.activeSelf);
        Assert.False(Scenes.outro.gameObject.activeSelf);
        Run(0.2f);
        Assert.False(Scenes.intro.gameObject.activeSelf);
        KillHorde();
        Assert.True(Scenes.outro.gameObject.activeSelf);
    }

    [Fact]
    public void ReleasingRAfterGameOverStartsAFreshRoundEvenAfterAnInfection()
    {
        StartRound();
        PukeOnHuman();
        Run(0.1f);
        Assert.Equal(3, GameManager.zombieList.Count);
        var dying = Zombie();
        KillHorde();
        Assert.True(GameManager.gameOver);
        var label = Scenes.amountLabel;
        // This human stands on the dying zombie with 1 health, so the puke that follows turns it.
        GameManager.humans[0].health = 1;
        GameManager.humans[0].transform.position = dying.transform.position;
        Press(KeyCode.R);
        // Releasing R only asks for the reload; Engine clears the old scene at the end of a frame,
        // so the old label is still alive here.
        Assert.True(label != null);
        // R is let go as the dying horde's puke turns a human.
        Press(KeyCode.Space);
        Run(0.2f);
        // The old label is now destroyed, while Scenes.amountLabel has been replaced by the new
        // round's label.
        Assert.True(label == null);
        Assert.False(GameManager.gameOver);
        Assert.Equal("2", Scenes.amountLabel.text);
        Assert.All(GameManager.zombieList, zombie => Assert.Equal(new Vector3(0, 1, 0), zombie.transform.position));
    }
}
