/*
 * Measures and shows frames per second as a drawable game component. Draw counts each rendered
 * frame and draws the latest figure in red near the bottom-left corner. Update adds up game time,
 * and once more than one second has built up it copies the count into frameRate and resets it, so
 * the shown and returned value can be up to a second old.
 */
using System;




using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Content;

using Microsoft.Xna.Framework.Graphics;



public class FrameRateCounter : DrawableGameComponent

{

    ContentManager content;

    SpriteBatch spriteBatch;

    SpriteFont spriteFont;



    int frameRate = 0;

    int frameCounter = 0;

    TimeSpan elapsedTime = TimeSpan.Zero;



    public FrameRateCounter(Game game)

        : base(game)

    {

        content = new ContentManager(game.Services);

    }



    protected override void LoadContent()

    {

        spriteBatch = new SpriteBatch(GraphicsDevice);

        spriteFont = content.Load<SpriteFont>("Content/Fonts/Font");

    }

    
    public override void Update(GameTime gameTime)

    {

        elapsedTime += gameTime.ElapsedGameTime;



        if (elapsedTime > TimeSpan.FromSeconds(1))

        {

            // Subtracting rather than zeroing keeps the leftover time, so a window that ends at
            // 1.016 s starts the next one at 0.016 s.
            elapsedTime -= TimeSpan.FromSeconds(1);

            frameRate = frameCounter;

            frameCounter = 0;

        }

    }



    public override void Draw(GameTime gameTime)

    {

        frameCounter++;



        string fps = string.Format("fps: {0}", frameRate);



        spriteBatch.Begin();
        spriteBatch.DrawString(spriteFont, fps, new Vector2(10, GraphicsDevice.Viewport.Height - 30), Color.Red);
        spriteBatch.End();

    }

    public int getFrameRate()
    {
        return frameRate;
    }

}
