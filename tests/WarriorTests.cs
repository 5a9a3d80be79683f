/*
 * Drives warriors through whole scene steps and checks their marching, damage, fighting and death.
 * Each test gets a fresh instance, and all the warriors it builds share that instance's formation
 * and selector.
 */
using UnityEngine;
using Xunit;
using static Battle;
using static eArmy;
using static UnityEngine.Scene;

public class WarriorTests : IDisposable
{
    readonly Formation formation = MakeFormation(new GameObject().AddComponent<Selector>());

    /// <summary>
    /// Scene.objects is static, so it is emptied after each test to keep one test's objects out of
    /// the next.
    /// </summary>
    public void Dispose() => objects.Clear();

    Warrior Standing(eArmy army, float x) => MakeWarrior(army, formation, new(x, 0), new(x, 0));

    [Fact]
    public void MarchesTakesHitsByDirectionRegeneratesAndHolds()
    {
        var w = MakeWarrior(DWARF, formation, Vector2.zero, new(-10, 0));
        Step(0.1f);
        Assert.Equal((new Vector2(-2, 0), -1f), (w.rb.velocity, w.anim.floats["Horizontal"]));
        w.Hurt(10, Vector2.zero, new(1, 0));
        w.Hurt(10, Vector2.zero, new(0, 1));
        (w.targetPosition, formation.rb.velocity) = (w.rb.position, new(0, 1));
        Step(0.1f);
        Assert.Equal((formation.rb.velocity, 71f), (w.rb.velocity, w.HP));
        formation.rb.velocity = Vector2.zero;
        Step(0.1f);
        Assert.Equal((w.targetPosition, Vector2.zero), (w.rb.position, w.rb.velocity));
        w.walking = false;
        Step(0.1f);
        Assert.Equal(0.08f, w.col.radius);
    }

    [Fact]
    public void EnemiesInContactFightToTheDeath()
    {
        // With collider radius 0.35, bodies touch when they are under 0.7 apart. 0 touches 0.5 and
        // -0.5, and -0.5 touches -1, but 0.5 and -0.5, which are 1 apart, do not.
        var warriors = new[] { Standing(DWARF, 0), Standing(GOBLIN, 0.5f), Standing(DWARF, -0.5f), Standing(GOBLIN, -1) };
        var goblin = warriors[1];
        warriors[3].gameObject.tag = "Untagged";
        goblin.HP = 10;
        Step(0.1f);
        Assert.Equal(new[] { 100f, 1337, 80, 100 }, warriors.Select(w => w.HP));
        // Brings elapsed time to 1 second, the length of each warrior's audio clip.
        Step(0.9f);
        Assert.Equal((1, true), (formation.selector.enemiesKilled, warriors[2].GetComponent<AudioSource>().isPlaying));
        Assert.Equal((1337f, true), (goblin.HP, (bool)goblin.gameObject));
        Step(0.2f);
        Assert.False(goblin.gameObject);
    }
}
