// Scene 0 "LoadingScreen": the saved character's sprite walks over a drifting background while the circle turns, then the next scene loads.
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class LoadingScreenScene
    {
        /// <summary>
        /// Creates the camera, background, character templates with their spawn points, the
        /// LoadingManager and the canvas, then hands the manager its references. The two template
        /// and position arrays are built in the same order, so index 0 is the male in both and
        /// index 1 the female.
        /// </summary>
        public static void Build()
        {
            Kit.Obj("Main Camera", position: new Vector3(0, 0, -10), tag: "MainCamera").Add<Camera>();

            var background = Kit.UIImage("BackgroundSprite", null).gameObject;
            // z = 5 puts the background 15 units in front of the camera at z = -10 and behind the
            // spawn points at z = 0, so the character is drawn in front of it.
            background.transform.position = new Vector3(0, 0, 5);

            // Prefab templates, inactive: LoadingManager activates the saved one and clones it at its position.
            var sprites = new[]
            {
                Kit.Prefab(Kit.UIImage("MaleCharacterSprite", null, active: false).gameObject),
                Kit.Prefab(Kit.UIImage("FemaleCharacterSprite", null, active: false).gameObject),
            };
            // Entry i is the point where template i is cloned: male at (-4, -1), female 0.2 lower
            // at (-4, -1.2).
            var spritePositions = new[]
            {
                Kit.Obj("MaleCharacterSpritePos", position: new Vector3(-4, -1, 0)).transform,
                Kit.Obj("FemaleCharacterSpritePos", position: new Vector3(-4, -1.2f, 0)).transform,
            };

            var loading = Kit.Obj("LoadingManager").Add<LoadingManager>();
            loading.backgroundSprite_Obj = background;
            loading.characterSprites_Obj = sprites;
            loading.characterSpritePos = spritePositions;
            // The character speed (0.5) is larger than the background speed (0.2), and the next
            // scene is requested after the 3 s timer.
            loading.moveSpeedCharacterSprite = 0.5f;
            loading.moveSpeedBackgroundSprite = 0.2f;
            loading.getNextSceneTimer = 3f;

            var canvas = Kit.Obj("Canvas");
            canvas.Add<RectTransform>();
            Kit.UIText("LoadingText", canvas, "Loading...");
            var circle = Kit.UIImage("LoadingCircle", canvas).gameObject;
            circle.Add<RectTransform>();
            // The -90 speed is handed to RotationCircleLoading on the circle object.
            circle.Add<RotationCircleLoading>().rotationSpeed = -90f;
        }
    }
}
