/*
 * Checks single game rules: each fact starts a fresh round through the base class helpers, changes
 * fields on humans, zombies, the manager or the camera, runs 0.1 s frames and asserts on the
 * static lists and scene objects.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : Play
{
    [Fact]
    public void NoZombieRisesWhileTheHordeIsAtMaxAmount()
    {
        StartRound();
        // The round holds two zombies, so a cap of 2 means the human killed by the puke must not
        // add a third.
        Manager.maxAmount = 2;
        var human = PukeOnHuman();
        Run(0.5f);
        Assert.True(human == null);
        Assert.Equal(2, GameManager.zombieList.Count);
    }

    [Fact]
    public void HumansHitOnlyInAttackRangeAndOnceAttackTimeHasPassed()
    {
        StartRound(0.1f);
        Human near = GameManager.humans[0], far = GameManager.humans[1];
        near.target = Zombie(0);
        far.target = Zombie(1);
        near.transform.position = new Vector3(1, 1, 0);
        far.transform.position = new Vector3(0, 1, 3);
        // Speed 0 keeps the far human 3 units from its zombie, outside attack range.
        far.GetComponent<NavMeshAgent>().speed = 0;
        Run(0.1f);
        foreach (var zombie in GameManager.zombieList)
        {
            // Without decay, any health loss can only come from a hit.
            zombie.GetComponent<ZombieScript>().decayRatePerS = 0;
            zombie.GetComponent<ZombieScript>().health = 100;
        }
        // Eight frames pass with no hit; two more frames bring the near human's first hit, costing
        // exactly its damage.
        Run(0.8f);
        Assert.Equal(100, Zombie(0).GetComponent<ZombieScript>().health);
        Run(0.2f);
        Assert.Equal(100 - near.damage, Zombie(0).GetComponent<ZombieScript>().health);
        Assert.Equal(100, Zombie(1).GetComponent<ZombieScript>().health);
    }

    [Fact]
    public void CameraSizeHoldsTo20Through50AndWithoutZombiesTheCameraGoesBack()
    {
        StartRound();
        // From 30, fifty frames must settle the size at the lower bound of 20.
        Scenes.camera.orthographicSize = 30;
        Run(5f);
        Assert.Equal(20, Scenes.camera.orthographicSize, 2);
        Object.Destroy(Object.FindObjectsOfType<ArenaScript>()[0].gameObject);
        Run(0.1f);
        // The spread from -30 to 50 gives size 50 and a midpoint x of 10.
        Zombie(0).transform.position = new Vector3(-30, 1, -30);
        Zombie(1).transform.position = new Vector3(50, 1, 50);
        Run(5f);
        Assert.Equal(50, Scenes.camera.orthographicSize, 2);
        Assert.Equal(10, Scenes.camera.transform.position.x, 2);
        KillHorde();
        Run(1f);
        Assert.Equal(new Vector3(0, 30, 0), Scenes.camera.transform.position);
    }

    [Fact]
    public void TheFenceIgnoresWhatIsNotTaggedPlayer()
    {
        StartRound();
        var zombie = Zombie();
        zombie.tag = "Untagged";
        zombie.transform.position = new Vector3(30, 1, 0);
        Run(0.1f);
        Assert.False(zombie.GetComponent<ZombieScript>().stunned);
        Assert.Contains(zombie, GameManager.zombieList);
    }

    [Fact]
    public void PukeDamagesNothingThatIsNotTaggedHuman()
    {
        StartRound();
        var human = PukeOnHuman("Untagged");
        Run(0.1f);
        Assert.Equal(1, human.health);
        Assert.Equal(2, GameManager.zombieList.Count);
    }

    [Fact]
    public void RDoesNothingWhileTheGameIsNotOver()
    {
        StartRound();
        var label = Scenes.amountLabel;
        // The label surviving shows the scene was not reloaded.
        Press(KeyCode.R);
        Run(0.2f);
        Assert.True(label != null);
    }
}
