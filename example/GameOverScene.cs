// Scene 3 "GameOverScene": the saved character falls dead under the virtual camera, then the panel with the FA or EN text shows.
using Cinemachine;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class GameOverScene
    {
        public static void Build()
        {
            Kit.Obj("Main Camera", position: new Vector3(0, 1.5f, -4), tag: "MainCamera").Add<Camera>();
            var cmCamera = Kit.Obj("CM vcam1", position: new Vector3(0, 1.5f, -4)).Add<CinemachineVirtualCamera>();
            Kit.Obj("GameOverTargetCamera", position: new Vector3(0, 1, 0));

            // Character prefabs: active, as the code only disables RotateCharacter after Instantiate (before its Start).
            var characters = new[] { Character("MaleCharacter"), Character("FemaleCharacter") };
            var spawn = Kit.Obj("CharacterSpawn").Add<GameOverSceneLoadManager>();
            spawn.characters_Obj = characters;

            var canvas = Kit.Obj("Canvas");
            canvas.Add<RectTransform>();
            var panel = Kit.Obj("GameOverPanel", canvas, active: false);
            panel.Add<RectTransform>();
            var gameOverText = Kit.UIText("GameOverText", panel);
            // Starts when the panel shows, after LoadLanguage set the text, so FA is shaped once.
            gameOverText.gameObject.Add<ConvertUIText>();

            var manager = Kit.Obj("GameOverManager");
            var gameOver = manager.Add<GameOverManager>();
            gameOver._animation = canvas.Add<Animation>();
            gameOver.gameOverSceneLoadManager = spawn;
            gameOver.cmVirtualCamera = cmCamera;
            gameOver.gameOverPanel_Obj = panel;
            gameOver.showGameOverPanelTimer = 2f;

            var language = manager.Add<LoadLanguage>();
            language.gameOver_Text = gameOverText;
            language.gameOverStringFA = "بازی تمام شد";
            language.gameOverStringEN = "Game Over";
        }

        static GameObject Character(string name)
        {
            var go = Kit.Obj(name, layer: Kit.PlayerLayer);
            go.Add<Animator>();
            go.Add<RotateCharacter>();
            return Kit.Prefab(go);
        }
    }
}
