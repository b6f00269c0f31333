/*
 * Plays the Game Play scene frame by frame and checks its timeline: enemy waves, pooled bullets
 * and scenery, pickups, weather, camera shake, the laser, sorting and the viewport camera. Time
 * moves on only through Engine.Step, Run waits and Until, and Time.time is the frame count divided
 * by 60, so 1.5 s of it is 90 frames. Many tests put an object by hand in a telling spot, take one
 * Step and compare. An object destroyed in that step is tested with == null, which the stub's
 * operator makes true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GamePlayTests : GameTest
{
    [Fact]
    public void Enemy_waves_come_one_at_a_time_rockets_then_robots_then_a_boss_and_again()
    {
        Open("Game Play");
        List<(string kind, float time)> waves = new List<(string, float)>();
        GameObject current = null;
        while (Time.time < 125)
        {
            Engine.Step();
            // Matches clones with a single digit after the kind, such as Rocket1(Clone).
            List<GameObject> enemies = Engine.Roots.Where(g => Regex.IsMatch(g.name, @"^(Rocket|Robot|Boss)\d\(Clone\)$")).ToList();
            Assert.True(enemies.Count <= 1);
            // An enemy already recorded is seen again on later frames and skipped, so each wave is
            // logged once, when a different object appears.
            if (enemies.Count == 0 || enemies[0] == current) continue;
            current = enemies[0];
            if (waves.Count == 0) Assert.Equal("(14.77, 0.00, 0.00)", current.transform.position.ToString());
            // Drops the last 8 characters, which are the digit and "(Clone)", so Rocket1(Clone)
            // (14 characters) gives Rocket (6).
            waves.Add((current.name.Substring(0, current.name.Length - 8), Time.time));
        }
        // FindIndex gives -1 when a kind never appears, which makes the checks below fail rather
        // than pass by accident.
        int robot = waves.FindIndex(w => w.kind == "Robot"), boss = waves.FindIndex(w => w.kind == "Boss");
        Assert.InRange(waves[0].time, 3, 3.1);
        // Expects at least two rocket waves before the first robot, and the first robot after 20
        // s. Next come only robots until a boss after 102 s, then a rocket again.
        Assert.True(robot > 1 && waves.Take(robot).All(w => w.kind == "Rocket") && waves[robot].time > 20);
        Assert.True(waves.Skip(robot).Take(boss - robot).All(w => w.kind == "Robot") && waves[boss].time > 102);
        Assert.Equal("Rocket", waves[boss + 1].kind);
    }

    [Fact]
    public void The_boss_still_comes_when_an_enemy_is_alive_as_the_boss_phase_begins()
    {
        Open("Game Play");
        while (Time.time < 106.5) Engine.Step();
        // Between 106.5 and 108 s the flag says an enemy is still alive while the boss phase
        // begins. The boss must still arrive before 170 s once the flag is set back.
        EnemySpawnTimings.isEnemyDestroyed = false;
        while (Time.time < 108) Engine.Step();
        EnemySpawnTimings.isEnemyDestroyed = true;
        while (Time.time < 170 && Objects("Boss") == 0) Engine.Step();
        Assert.Equal(1, Objects("Boss"));
    }

    [Fact]
    public void Villain_fires_pooled_bullets_that_start_late_and_come_back_reset()
    {
        Open("Game Play");
        Run("wait 5.6");
        // Single fails unless exactly one bullet clone exists at 5.6 s.
        GameObject bullet = Engine.Roots.Single(g => g.name == "Bullet(Clone)");
        Transform sun = bullet.transform.GetChild(0);
        float x = bullet.transform.position.x;
        Run("wait 1.5");
        // The bullet waits in place for the first 1.5 s and is moving left within the next second.
        Assert.Equal(x, bullet.transform.position.x);
        Run("wait 1");
        Assert.True(bullet.transform.position.x < x);
        // The child is moved by hand so its reset on reuse can be seen: it comes back at (0, 0.39,
        // 0).
        sun.localPosition = new Vector3(3, 3, 0);
        Until(() => !bullet.activeSelf);
        Until(() => bullet.activeSelf);
        // The precision argument 1 compares to one decimal place, so the reused bullet starts
        // again at the first spawn x.
        Assert.Equal(x, bullet.transform.position.x, 1);
        Assert.Equal("(0.00, 0.39, 0.00)", sun.localPosition.ToString());
        Run("wait 1.5");
        Assert.Equal(x, bullet.transform.position.x, 1);
    }

    [Fact]
    public void Aimed_shot_closes_on_the_fire_target_and_vanishes_on_the_player()
    {
        Open("Game Play");
        // Taken from the pool by hand and placed at (5, 3), above and to the right of the player's
        // side.
        GameObject shot = PoolManager.Instance.Spawn("AimedShot");
        shot.transform.position = new Vector3(5, 3, 0);
        Run("wait 0.05");
        // 0.05 s is 3 frames, enough for the shot to have moved both left and down toward its
        // target.
        Assert.True(shot.transform.position.x < 5 && shot.transform.position.y < 3);
        Until(() => shot == null);
    }

    [Fact]
    public void Spawners_take_from_the_pool_the_villain_holds_then_rises_and_trees_come_back()
    {
        Open("Game Play");
        Run("wait 1.5");
        GameObject villain = Find("Villain(Clone)"), tree = Find("PalmTree(Clone)");
        Assert.InRange(villain.transform.position.x, 6.8f, 7);
        // The sprite is cleared so the check below proves the recycled tree is given a palm_tree_
        // sprite again.
        tree.GetComponent<SpriteRenderer>().sprite = null;
        Run("wait 9.5");
        Assert.True(tree.activeSelf && tree.transform.position.x > 9);
        Assert.StartsWith("palm_tree_", tree.GetComponent<SpriteRenderer>().sprite.name);
        // Cumulative times: 11 s when the tree is back right of x 9, 14.5 s with the villain still
        // holding at y 0, gone at 16 s, and back at y 0 by 21 s.
        Run("wait 3.5");
        Assert.InRange(villain.transform.position.x, 6.8f, 7);
        Assert.Equal(0, villain.transform.position.y);
        Run("wait 1.5");
        Assert.False(villain.activeSelf);
        Run("wait 5");
        Assert.True(villain.activeSelf && villain.transform.position.y == 0);
    }

    [Fact]
    public void Pickups_appear_on_time_and_scroll_with_game_speed_until_gone()
    {
        Open("Game Play");
        Transform heart = Find("Heart").transform;
        float x = heart.position.x;
        Engine.Step();
        Assert.True(heart.position.x < x);
        Run("wait 3.1");
        GameObject coin = Find("Coin(Clone)");
        Assert.Contains(coin.transform.position.y, new[] { -1f, 0, 1 });
        x = coin.transform.position.x;
        Engine.Step();
        // One frame moves the coin left by 0.02 times game_speed, compared to 4 decimal places.
        Assert.Equal(x - 0.02f * Constants.game_speed, coin.transform.position.x, 4);
        Run("wait 5");
        Assert.True(coin == null);
        // No shield exists by 8.1 s, and one is left of x 12 by 30.1 s.
        Assert.Null(Find("Shield(Clone)"));
        Run("wait 22");
        Assert.True(Find("Shield(Clone)").transform.position.x < 12);
    }

    [Fact]
    public void Weather_comes_from_the_pool_after_20_s_and_sand_is_recycled_far_left()
    {
        Open("Game Play");
        Run("wait 19.9");
        // Neither weather kind exists at 19.9 s, and exactly one does at 20.1 s.
        Assert.Equal(0, Objects("Rain") + Objects("SandStorm"));
        Run("wait 0.2");
        Assert.Equal(1, Objects("Rain") + Objects("SandStorm"));
        GameObject sand = PoolManager.Instance.Spawn("SandStorm");
        // Placed far to the left, so one Step must deactivate it, and the next Spawn must return
        // that same instance (Assert.Same compares references).
        sand.transform.position = new Vector3(-115.9f, -1.4f, 0);
        Engine.Step();
        Assert.False(sand.activeSelf);
        Assert.Same(sand, PoolManager.Instance.Spawn("SandStorm"));
    }

    [Fact]
    public void Scenery_resets_the_speed_loops_the_dust_and_leaves_the_screen()
    {
        // Both values are spoiled before Open so the test can see the scene set the speed back to
        // 4.3. The flag is expected to become true once EnemyCar leaves past its left edge.
        Constants.game_speed = 9;
        Constants.isSpawnObjectDestroyed = false;
        Open("Game Play");
        Assert.Equal(4.3f, Constants.game_speed);
        Assert.Contains(Find("Bird").GetComponent<Animator>().trigger, new[] { "0", "1" });
        Transform sand = Find("DustSand1").transform;
        // Just left of -20, one Step must wrap the dust to about +19.997.
        sand.position = new Vector3(-19.999f, -4, 0);
        Find("EnemyCar").transform.position = new Vector3(-12.9f, -1, 0);
        GameObject flyer = Find("Flyer");
        // Put on the car's position so that one Step brings the contact that removes it.
        flyer.transform.position = Find("Red Car").transform.position;
        Engine.Step();
        Assert.Equal(19.997f, sand.position.x, 3);
        Assert.True(Constants.isSpawnObjectDestroyed && Find("EnemyCar") == null);
        Assert.True(flyer == null);
        Run("wait 250");
        // After 250 s a mosque clone stands between x 11 and 12. Moved to -14.99, it is destroyed
        // in the next Step.
        Transform mosque = Find("Mosque(Clone)").transform;
        Assert.InRange(mosque.position.x, 11, 12);
        mosque.position = new Vector3(-14.99f, 1, 0);
        Engine.Step();
        Assert.True(mosque == null);
    }

    [Fact]
    public void Camera_shake_jitters_then_puts_the_camera_back()
    {
        Open("Game Play");
        Transform camera = Camera.main.transform;
        // A shake of 0.5 moves the camera off the origin on the next frame. Within 0.6 s the shake
        // has run down to 0 and the camera is back at (0, 0, 0).
        CameraShake.shake = 0.5f;
        Engine.Step();
        Assert.NotEqual(0, Math.Abs(camera.position.x) + Math.Abs(camera.position.y));
        Run("wait 0.6");
        Assert.Equal(0, CameraShake.shake);
        Assert.Equal("(0.00, 0.00, 0.00)", camera.position.ToString());
    }

    [Fact]
    public void A_press_draws_the_laser_from_the_gun_to_its_range()
    {
        Open("Game Play");
        Run("tap Gun");
        LineRenderer line = Find("Gun").GetComponent<LineRenderer>();
        Assert.True(line.enabled);
        Assert.Equal("(-4.00, -1.00, 0.00)", line.GetPosition(0).ToString());
        // The beam runs 100 units along +x from the gun at (-4, -1), since transform.right is
        // always +x in this engine.
        Assert.Equal("(96.00, -1.00, 0.00)", line.GetPosition(1).ToString());
    }

    [Fact]
    public void Sorting_scripts_set_the_renderer_layer_and_order()
    {
        Open("Game Play");
        MeshRenderer text = Find("ScoreText").GetComponent<MeshRenderer>();
        Assert.Equal(("UI", 5), (text.sortingLayerName, text.sortingOrder));
        Renderer rain = PoolManager.Instance.Spawn("Rain").renderer;
        Engine.Step();
        // The rain's layer and order are expected only after one Step following the spawn.
        Assert.Equal(("Weather", 10), (rain.sortingLayerName, rain.sortingOrder));
    }

    [Fact]
    public void Viewport_camera_rect_and_zoom_follow_the_markers()
    {
        Open("Game Play");
        Camera viewport = Find("ViewportCamera").GetComponent<Camera>();
        // Formats the rect and orthographic size to 2 decimals in the invariant culture, so the
        // strings do not depend on the machine's locale.
        string View() => FormattableString.Invariant($"{viewport.rect.x:F2} {viewport.rect.y:F2} {viewport.rect.width:F2} {viewport.rect.height:F2} {viewport.orthographicSize:F2}");
        Assert.Equal("0.26 0.20 0.48 0.60 0.60", View());
        Find("ViewportBottomRight").transform.position = new Vector3(4, -5, 0);
        Engine.Step();
        // Moving the bottom-right marker down to y -5 takes the rect's y from 0.20 to 0 and its
        // height from 0.60 to 0.80, and the orthographic size follows the height to 0.80.
        Assert.Equal("0.26 0.00 0.48 0.80 0.80", View());
    }
}
