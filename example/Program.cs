/*
 * Plays the game as a text loop: each round walks the canvas tree depth first, printing each
 * active object indented two spaces per level with its text or sprite name and a number for each
 * button, then clicks the button whose number is typed. Anything else typed ends the program; an
 * exception from a click is printed and the loop goes on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Plays the game in a terminal: prints the visible screen and clicks the button whose number is typed.
public static class Program
{
    public static void Main()
    {
        var canvas = Scene.Load();
        while (true)
        {
            // Rebuilt every round so the numbers match the tree as printed after the last click.
            var buttons = new List<Button>();
            for (var i = 0; i < canvas.transform.childCount; i++)
            {
                Print(canvas.transform.GetChild(i), 0, buttons);
            }
            Console.Write("> ");
            if (!int.TryParse(Console.ReadLine(), out var number) || number < 1 || number > buttons.Count)
            {
                return;
            }
            try
            {
                buttons[number - 1].onClick.Invoke();
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
            }
        }
    }

    static void Print(Transform transform, int level, List<Button> buttons)
    {
        // Returning here hides the whole subtree, so buttons under an inactive object get no
        // number.
        if (!transform.gameObject.activeSelf) return;

        var line = new string(' ', 2 * level) + transform.gameObject.name;
        var text = transform.GetComponent<Text>();
        if (text != null)
        {
            line += ": " + text.text;
        }
        var spriteRenderer = transform.GetComponent<SpriteRenderer>();
        if (spriteRenderer != null)
        {
            line += ": " + (spriteRenderer.sprite == null ? "(empty)" : spriteRenderer.sprite.name);
        }
        var button = transform.GetComponent<Button>();
        if (button != null)
        {
            buttons.Add(button);
            line += " [" + buttons.Count + "]";
        }
        Console.WriteLine(line);

        for (var i = 0; i < transform.childCount; i++)
        {
            Print(transform.GetChild(i), level + 1, buttons);
        }
    }
}
