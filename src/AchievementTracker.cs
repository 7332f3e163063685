/*
 * Turns saved progress counters into one-time achievement notices and a weighted score.
 * CheckAchievements reads the jisseki counters and jissekiflag flags on _3DSTG.MainGame.Save. For
 * each achievement that crosses its threshold while its flag is clear, it sets the flag and fills
 * a BonusSlot with a countdown, using the achievement's index as Kind. TickSlots counts those
 * countdowns down, and a slot whose Timer reaches zero is free for the next notice.
 * CalculateFlagScore sums fixed weights over the set flags, apart from the slots. Once a flag is
 * set, CheckAchievements skips that achievement, so each notice fires at most once per flag.
 */
using System.Text;

public sealed class AchievementTracker

{
    /// <summary>
    /// Ten notice slots, each created in the constructor so no entry is null; a Timer of zero marks
    /// a slot as free.
    /// </summary>
    public BonusSlot[] Slots = new BonusSlot[10];
    /// <summary>
    /// Holds 21 label arrays, the same count as the achievement indices 0 to 20 that
    /// CheckAchievements and CalculateFlagScore test; each is filled from StringTable in the
    /// constructor.
    /// </summary>
    public char[][] Labels = new char[21][];

    /// <summary>
    /// Countdown given to every new notice; TickSlots removes one per call, so a notice holds its
    /// slot for 300 calls before the slot frees.
    /// </summary>
    private int displayTime = 300;


    public AchievementTracker()
    {
        // Every new BonusSlot has all fields at zero, so every slot starts free.
        for (int i = 0; i < 10; i++)
        {
            this.Slots[i] = new BonusSlot();
        }


        // ToCharArray copies each looked-up string into its own array, so writing into a label
        // array does not touch the string it came from.
        this.Labels[0] = StringTable.GetString(-1576643214).ToCharArray();
        this.Labels[1] = StringTable.GetString(-1576643179).ToCharArray();
        this.Labels[2] = StringTable.GetString(-1576643148).ToCharArray();
        this.Labels[3] = StringTable.GetString(-1576643109).ToCharArray();
        this.Labels[4] = StringTable.GetString(-1576643058).ToCharArray();
        this.Labels[5] = StringTable.GetString(-1576643012).ToCharArray();
        this.Labels[6] = StringTable.GetString(-1576642973).ToCharArray();
        this.Labels[7] = StringTable.GetString(-1576642935).ToCharArray();
        this.Labels[8] = StringTable.GetString(-1576642899).ToCharArray();
        this.Labels[9] = StringTable.GetString(-1576642842).ToCharArray();
        this.Labels[10] = StringTable.GetString(-1576642807).ToCharArray();
        this.Labels[11] = StringTable.GetString(-1576642771).ToCharArray();
        this.Labels[12] = StringTable.GetString(-1576642735).ToCharArray();
        this.Labels[13] = StringTable.GetString(-1576642694).ToCharArray();
        this.Labels[14] = StringTable.GetString(-1576642659).ToCharArray();
        this.Labels[15] = StringTable.GetString(-1576642620).ToCharArray();
        this.Labels[16] = StringTable.GetString(-1576642579).ToCharArray();
        this.Labels[17] = StringTable.GetString(-1576644588).ToCharArray();
        this.Labels[18] = StringTable.GetString(-1576644545).ToCharArray();
        this.Labels[19] = StringTable.GetString(-1576644506).ToCharArray();
        this.Labels[20] = StringTable.GetString(-1576644458).ToCharArray();
    }

    /// <summary>
    /// Runs every achievement test in index order and may claim several slots in one call. Each
    /// claim searches from slot 0 again, so notices fill the lowest free slots first. Example: with
    /// slots 0 and 1 busy, two achievements that unlock together land in slots 2 and 3.
    /// </summary>
    public void CheckAchievements()
    {

        int num = 0;


        // Achievement 0 has no counter test: the first call made while its flag is clear always
        // claims a slot and sets the flag.
        if (!_3DSTG.MainGame.Save.jissekiflag[0])
        {
            num = 0;
            // This search stops at the last slot; if all ten slots are busy the last one is
            // reused.
            while (num < 9 && this.Slots[num].Timer != 0)
            {
                num++;
            }

            // Giving the slot a nonzero Timer marks it busy, so the next search in this same call
            // skips it.
            this.Slots[num].Timer = this.displayTime;
            this.Slots[num].Kind = 0;
            this.Slots[num].Value = 0;

            // Setting the flag right after the claim is what stops this block from firing again on
            // later calls.
            _3DSTG.MainGame.Save.jissekiflag[0] = true;
        }

        // Achievements 1 to 6 use strict greater-than tests, so a counter equal to its threshold
        // does not unlock: jisseki[3] at exactly 500 fails, and at 501 it passes.
        if (!_3DSTG.MainGame.Save.jissekiflag[1] && _3DSTG.MainGame.Save.jisseki[1] > 216000)
        {
            num = 0;
            while (num < 9 && this.Slots[num].Timer != 0)
            {
                num++;
            }

            this.Slots[num].Timer = this.displayTime;
            this.Slots[num].Kind = 1;
            this.Slots[num].Value = 0;

            _3DSTG.MainGame.Save.jissekiflag[1] = true;
        }

        if (!_3DSTG.MainGame.Save.jissekiflag[2] && _3DSTG.MainGame.Save.jisseki[2] > 50000)
        {
            num = 0;
            while (num < 9 && this.Slots[num].Timer != 0)
            {
                num++;
            }

            this.Slots[num].Timer = this.displayTime;
            this.Slots[num].Kind = 2;
            this.Slots[num].Value = 0;

            _3DSTG.MainGame.Save.jissekiflag[2] = true;
        }

        if (!_3DSTG.MainGame.Save.jissekiflag[3] && _3DSTG.MainGame.Save.jisseki[3] > 500)
        {
            num = 0;
            while (num < 9 && this.Slots[num].Timer != 0)
            {
                num++;
            }

            this.Slots[num].Timer = this.displayTime;
            this.Slots[num].Kind = 3;
            this.Slots[num].Value = 0;

            _3DSTG.MainGame.Save.jissekiflag[3] = true;
        }

        if (!_3DSTG.MainGame.Save.jissekiflag[4] && _3DSTG.MainGame.Save.jisseki[4] > 3000)
        {
            num = 0;
            while (num < 9 && this.Slots[num].Timer != 0)
            {
                num++;
            }

            this.Slots[num].Timer = this.displayTime;
            this.Slots[num].Kind = 4;
            this.Slots[num].Value = 0;

            _3DSTG.MainGame.Save.jissekiflag[4] = true;
        }

        if (!_3DSTG.MainGame.Save.jissekiflag[5] && _3DSTG.MainGame.Save.jisseki[5] > 100000)
        {
            num = 0;
            while (num < 9 && this.Slots[num].Timer != 0)
            {
                num++;
            }

            this.Slots[num].Timer = this.displayTime;
            this.Slots[num].Kind = 5;
            this.Slots[num].Value = 0;

            _3DSTG.MainGame.Save.jissekiflag[5] = true;
        }

        if (!_3DSTG.MainGame.Save.jissekiflag[6] && _3DSTG.MainGame.Save.jisseki[6] > 1000000)
        {
            num = 0;
            while (num < 9 && this.Slots[num].Timer != 0)
            {
                num++;
            }

            this.Slots[num].Timer = this.displayTime;
            this.Slots[num].Kind = 6;
            this.Slots[num].Value = 0;

            _3DSTG.MainGame.Save.jissekiflag[6] = true;
        }

        // Achievements 7 to 12 are tested only while ScoreDisplayMode is Normal; in any other mode
        // their counters can pass the threshold with no notice, which then waits for a later call
        // made in Normal mode.
        if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal)
        {
            // Indices 7, 8 and 9 use greater-or-equal, so a counter of exactly 5 already unlocks;
            // indices 10 to 12 go back to strict tests.
            if (!_3DSTG.MainGame.Save.jissekiflag[7] && _3DSTG.MainGame.Save.jisseki[7] >= 5)
            {
                num = 0;
                while (num < 9 && this.Slots[num].Timer != 0)
                {
                    num++;
                }

                this.Slots[num].Timer = this.displayTime;
                this.Slots[num].Kind = 7;
                this.Slots[num].Value = 0;

                _3DSTG.MainGame.Save.jissekiflag[7] = true;
            }

            if (!_3DSTG.MainGame.Save.jissekiflag[8] && _3DSTG.MainGame.Save.jisseki[8] >= 5)
            {
                num = 0;
                while (num < 9 && this.Slots[num].Timer != 0)
                {
                    num++;
                }

                this.Slots[num].Timer = this.displayTime;
                this.Slots[num].Kind = 8;
                this.Slots[num].Value = 0;

                _3DSTG.MainGame.Save.jissekiflag[8] = true;
            }

            if (!_3DSTG.MainGame.Save.jissekiflag[9] && _3DSTG.MainGame.Save.jisseki[9] >= 5)
            {
                num = 0;
                while (num < 9 && this.Slots[num].Timer != 0)
                {
                    num++;
                }

                this.Slots[num].Timer = this.displayTime;
                this.Slots[num].Kind = 9;
                this.Slots[num].Value = 0;

                _3DSTG.MainGame.Save.jissekiflag[9] = true;
            }

            if (!_3DSTG.MainGame.Save.jissekiflag[10] && _3DSTG.MainGame.Save.jisseki[10] > 30000000)
            {
                num = 0;
                while (num < 9 && this.Slots[num].Timer != 0)
                {
                    num++;
                }

                this.Slots[num].Timer = this.displayTime;
                this.Slots[num].Kind = 10;
                this.Slots[num].Value = 0;

                _3DSTG.MainGame.Save.jissekiflag[10] = true;
            }

            if (!_3DSTG.MainGame.Save.jissekiflag[11] && _3DSTG.MainGame.Save.jisseki[11] > 50000000)
            {
                num = 0;
                while (num < 9 && this.Slots[num].Timer != 0)
                {
                    num++;
                }

                this.Slots[num].Timer = this.displayTime;
                this.Slots[num].Kind = 11;
                this.Slots[num].Value = 0;

                _3DSTG.MainGame.Save.jissekiflag[11] = true;
            }

            if (!_3DSTG.MainGame.Save.jissekiflag[12] && _3DSTG.MainGame.Save.jisseki[12] > 100000000)
            {
                num = 0;
                while (num < 9 && this.Slots[num].Timer != 0)
                {
                    num++;
                }

                this.Slots[num].Timer = this.displayTime;
                this.Slots[num].Kind = 12;
                this.Slots[num].Value = 0;

                _3DSTG.MainGame.Save.jissekiflag[12] = true;
            }
        }

        // Achievements 13 to 20 are checked only in Endless mode; the Normal and Endless groups
        // are tested on their own, so any other mode skips both groups.
        if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Endless)
        {
            if (!_3DSTG.MainGame.Save.jissekiflag[13] && _3DSTG.MainGame.Save.jisseki[13] > 30)
            {
                num = 0;
                while (num < 9 && this.Slots[num].Timer != 0)
                {
                    num++;
                }

                this.Slots[num].Timer = this.displayTime;
                this.Slots[num].Kind = 13;
                this.Slots[num].Value = 0;

                _3DSTG.MainGame.Save.jissekiflag[13] = true;
            }

            if (!_3DSTG.MainGame.Save.jissekiflag[14] && _3DSTG.MainGame.Save.jisseki[14] > 50)
            {
                num = 0;
                while (num < 9 && this.Slots[num].Timer != 0)
                {
                    num++;
                }

                this.Slots[num].Timer = this.displayTime;
                this.Slots[num].Kind = 14;
                this.Slots[num].Value = 0;

                _3DSTG.MainGame.Save.jissekiflag[14] = true;
            }

            if (!_3DSTG.MainGame.Save.jissekiflag[15] && _3DSTG.MainGame.Save.jisseki[15] > 100)
            {
                num = 0;
                while (num < 9 && this.Slots[num].Timer != 0)
                {
                    num++;
                }

                this.Slots[num].Timer = this.displayTime;
                this.Slots[num].Kind = 15;
                this.Slots[num].Value = 0;

                _3DSTG.MainGame.Save.jissekiflag[15] = true;
            }

            if (!_3DSTG.MainGame.Save.jissekiflag[16] && _3DSTG.MainGame.Save.jisseki[16] > 30000000)
            {
                num = 0;
                while (num < 9 && this.Slots[num].Timer != 0)
                {
                    num++;
                }

                this.Slots[num].Timer = this.displayTime;
                this.Slots[num].Kind = 16;
                this.Slots[num].Value = 0;

                _3DSTG.MainGame.Save.jissekiflag[16] = true;
            }

            if (!_3DSTG.MainGame.Save.jissekiflag[17] && _3DSTG.MainGame.Save.jisseki[17] > 50000000)
            {
                num = 0;
                while (num < 9 && this.Slots[num].Timer != 0)
                {
                    num++;
                }

                this.Slots[num].Timer = this.displayTime;
                this.Slots[num].Kind = 17;
                this.Slots[num].Value = 0;

                _3DSTG.MainGame.Save.jissekiflag[17] = true;
            }

            if (!_3DSTG.MainGame.Save.jissekiflag[18] && _3DSTG.MainGame.Save.jisseki[18] > 100000000)
            {
                num = 0;
                while (num < 9 && this.Slots[num].Timer != 0)
                {
                    num++;
                }

                this.Slots[num].Timer = this.displayTime;
                this.Slots[num].Kind = 18;
                this.Slots[num].Value = 0;

                _3DSTG.MainGame.Save.jissekiflag[18] = true;
            }

            // GameEffectsManager.RegisterScore writes jisseki[19] as the count of set entries
            // among the first ten enemybeatflaginfinite flags, so this test passes only once all
            // ten are set.
            if (!_3DSTG.MainGame.Save.jissekiflag[19] && _3DSTG.MainGame.Save.jisseki[19] >= 10)
            {
                num = 0;
                while (num < 9 && this.Slots[num].Timer != 0)
                {
                    num++;
                }

                this.Slots[num].Timer = this.displayTime;
                this.Slots[num].Kind = 19;
                this.Slots[num].Value = 0;

                _3DSTG.MainGame.Save.jissekiflag[19] = true;
            }

            // The last test also uses greater-or-equal against 5, like indices 7 to 9.
            if (!_3DSTG.MainGame.Save.jissekiflag[20] && _3DSTG.MainGame.Save.jisseki[20] >= 5)
            {
                num = 0;
                while (num < 9 && this.Slots[num].Timer != 0)
                {
                    num++;
                }

                this.Slots[num].Timer = this.displayTime;
                this.Slots[num].Kind = 20;
                this.Slots[num].Value = 0;

                _3DSTG.MainGame.Save.jissekiflag[20] = true;
            }
        }

    }


    /// <summary>
    /// Counts every busy slot down by one and stops at zero, so a Timer never goes negative and a
    /// free slot stays free. Example: a new notice at 300 reaches 0 after 300 calls.
    /// </summary>
    public void TickSlots()
    {
        for (int num = 0; num < 10; num++)
        {

            if (this.Slots[num].Timer > 0)
            {
                this.Slots[num].Timer--;
            }
        }
        
    }


    /// <summary>
    /// Adds a fixed weight for each set flag, whatever the mode or slot state. With all 21 flags
    /// set the sum is 1000; with only flag 0 set it is 10.
    /// </summary>
    public int CalculateFlagScore()
    {

        int num = 0;

        if (_3DSTG.MainGame.Save.jissekiflag[0])
        {
            num += 10;
        }

        if (_3DSTG.MainGame.Save.jissekiflag[1])
        {
            num += 50;
        }

        if (_3DSTG.MainGame.Save.jissekiflag[2])
        {
            num += 50;
        }

        if (_3DSTG.MainGame.Save.jissekiflag[3])
        {
            num += 30;
        }

        if (_3DSTG.MainGame.Save.jissekiflag[4])
        {
            num += 50;
        }

        if (_3DSTG.MainGame.Save.jissekiflag[5])
        {
            num += 50;
        }


        if (_3DSTG.MainGame.Save.jissekiflag[6])
        {
            num += 50;
        }

        if (_3DSTG.MainGame.Save.jissekiflag[7])
        {
            num += 30;
        }

        if (_3DSTG.MainGame.Save.jissekiflag[8])
        {
            num += 50;
        }

        if (_3DSTG.MainGame.Save.jissekiflag[9])
        {
            num += 50;
        }

        if (_3DSTG.MainGame.Save.jissekiflag[10])
        {
            num += 10;
        }
       
        if (_3DSTG.MainGame.Save.jissekiflag[11])
        {
            num += 50;
        }

        // Flags 12, 15 and 20 carry the largest weight, 100 each.
        if (_3DSTG.MainGame.Save.jissekiflag[12])
        {
            num += 100;
        }

        if (_3DSTG.MainGame.Save.jissekiflag[13])
        {
            num += 10;
        }

        if (_3DSTG.MainGame.Save.jissekiflag[14])
        {
            num += 50;
        }

        if (_3DSTG.MainGame.Save.jissekiflag[15])
        {
            num += 100;
        }

        if (_3DSTG.MainGame.Save.jissekiflag[16])
        {
            num += 10;
        }

        if (_3DSTG.MainGame.Save.jissekiflag[17])
        {
            num += 30;
        }

        if (_3DSTG.MainGame.Save.jissekiflag[18])
        {
            num += 50;
        }

        if (_3DSTG.MainGame.Save.jissekiflag[19])
        {
            num += 70;
        }

        if (_3DSTG.MainGame.Save.jissekiflag[20])
        {
            num += 100;
        }

        // The result is a plain sum, so it depends only on which flags are set, never on the order
        // in which they were set.
        return num;
    }
}
