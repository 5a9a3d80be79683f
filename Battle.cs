/*
 * Sets up a headless battle and prints how it ends. One Selector is shared by two Formations, and
 * three dwarves and three goblins start ten units apart. The scene is stepped, then each warrior's
 * position, HP and survival are listed with the selector's kill count.
 */
using UnityEngine;
using static Battle;
using static eArmy;

var selector = new GameObject().AddComponent<Selector>();
var (dwarves, goblins) = (MakeFormation(selector), MakeFormation(selector));
// Row i puts a dwarf at x=-5 and a goblin at x=5; dwarves aim at y = 0, 1, 2 and goblins at y = 0,
// 1.5, 3.
var warriors = Enumerable.Range(0, 3).SelectMany(i => new[] {
    MakeWarrior(DWARF, dwarves, new(-5, i), new(-0.2f, i)),
    MakeWarrior(GOBLIN, goblins, new(5, i), new(0.2f, i * 1.5f)) }).ToList();
// 300 steps of 0.02 s simulate 6 seconds.
for (int frame = 0; frame < 300; frame++) Scene.Step(0.02f);
warriors.ForEach(w => Console.WriteLine($"{w.army} {w.rb.position} HP {w.HP} {(w.gameObject ? "" : "destroyed")}"));
Console.WriteLine($"Enemies killed: {selector.enemiesKilled}");

public static class Battle
{
    public static Formation MakeFormation(Selector selector)
    {
        var formation = new GameObject().AddComponent<Rigidbody2D>().gameObject.AddComponent<Formation>();
        formation.selector = selector;
        return formation;
    }

    public static Warrior MakeWarrior(eArmy army, Formation formation, Vector2 position, Vector2 target)
    {
        var g = new GameObject { tag = "Warrior" };
        g.AddComponent<Rigidbody2D>().position = position;
        g.AddComponent<CircleCollider2D>().radius = 0.35f;
        g.AddComponent<Animator>();
        g.AddComponent<AudioSource>().clip = new AudioClip { length = 1 };
        var w = g.AddComponent<Warrior>();
        (w.army, w.formationOwner, w.targetPosition, w.maxSpeed, w.walking) = (army, formation, target, 2, true);
        return w;
    }
}
