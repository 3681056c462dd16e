/*
 * Navigation for area 08: each screen maps clicked item names to TScreens.Instance calls, mostly
 * Open with a screen key. Screens 08-04 to 08-07 act as two independent switches; each SW click
 * plays the switch sound and moves to the screen for the other state of that switch. Only 08-07
 * handles Box, which branches on TGameData.Instance.Card_Item to 08-08 or 08-09. Down leads to
 * "08" from the sub-screens and to "04" from 08-00 and 08-01.
 */
using UnityEngine;

public class TScreen_08_00 : TScreen_Base
{
    private void Start( )
    {

    }

    protected override void Update( )
    {
        base.Update( );
    }

    protected override void OnClick_Item( string _name )
    {
        switch( _name ){
        case "Trashcan"		: TScreens.Instance.Open( "08-02"	); break;
        case "PowerSwitch"	: TScreens.Instance.Open( "08-04"	); break;
        case "Down_Button"	: TScreens.Instance.Open( "04"		); break;
        }
    }
}

public class TScreen_08_01 : TScreen_Base
{
    private void Start( )
    {

    }

    protected override void Update( )
    {
        base.Update( );
    }

    protected override void OnClick_Item( string _name )
    {
        switch( _name ){
        // 08-00 and 08-01 differ only in where the trash can leads. 08-02 offers the water bottle,
        // while 08-03 has nothing but Down.
        case "Trashcan"	:		TScreens.Instance.Open( "08-03"	); break;
        case "Down_Button"	: TScreens.Instance.Open( "04"		); break;
        case "PowerSwitch"	:		TScreens.Instance.Open( "08-04"	); break;
        }
    }
}

public class TScreen_08_02 : TScreen_Base
{
    private void Start( )
    {

    }
    
    protected override void Update( )
    {
        base.Update( );
    }

    protected override void OnClick_Item( string _name )
    {
        switch( _name ){
        // Get_Water_Bottle_Item is this screen's only action besides Down.
        case "Water_Bottle"	:	TScreens.Instance.Get_Water_Bottle_Item( );	break;
        case "Down_Button"	:	TScreens.Instance.Open( "08"	);	break;
        }
    }
}

public class TScreen_08_03 : TScreen_Base
{
    private void Start( )
    {

    }

    protected override void Update( )
    {
        base.Update( );
    }

    protected override void OnClick_Item( string _name )
    {
        switch( _name )
        {
            case "Down_Button"	: TScreens.Instance.Open( "08"	);	break;
        }
    }
}

public class TScreen_08_04 : TScreen_Base
{
    private void Start( )
    {

    }

    protected override void Update( )
    {
        base.Update( );
    }

    protected override void OnClick_Item( string _name )
    {
        switch( _name ){
        // SW_00 swaps 04↔05 and 06↔07, and SW_01 swaps 04↔06 and 05↔07. Starting from 08-04, SW_00
        // then SW_01 goes through 08-05 to 08-07, and SW_01 then SW_00 goes through 08-06 to
        // 08-07.
        case "SW_00"			: TScreens.Instance.PlaySound_Click_Switch( ); TScreens.Instance.Open( "08-05"	); break;
        case "SW_01"			: TScreens.Instance.PlaySound_Click_Switch( ); TScreens.Instance.Open( "08-06"	);	break;
        case "Down_Button"	: TScreens.Instance.Open( "08"		);	break;
        }
    }
}

public class TScreen_08_05 : TScreen_Base
{
    private void Start( )
    {

    }

    protected override void Update( )
    {
        base.Update( );
    }

    protected override void OnClick_Item( string _name )
    {
        switch( _name ){
        case "SW_00"		: TScreens.Instance.PlaySound_Click_Switch( ); TScreens.Instance.Open( "08-04"	);	break;
        // From 08-05, SW_01 completes the pair of flips and leads to 08-07, the only screen that
        // handles Box.
        case "SW_01"		: TScreens.Instance.PlaySound_Click_Switch( ); TScreens.Instance.Open( "08-07"	);	break;
        case "Down_Button"	: TScreens.Instance.Open( "08"		);	break;
        }
    }
}

public class TScreen_08_06 : TScreen_Base
{
    private void Start( )
    {

    }

    protected override void Update( )
    {
        base.Update( );
    }

    protected override void OnClick_Item( string _name )
    {
        switch( _name ){
        case "SW_00"		: TScreens.Instance.PlaySound_Click_Switch( ); TScreens.Instance.Open( "08-07"	);	break;
        case "SW_01"		: TScreens.Instance.PlaySound_Click_Switch( ); TScreens.Instance.Open( "08-04"	);	break;
        case "Down_Button"	: TScreens.Instance.Open( "08"		);	break;
        }
    }
}

public class TScreen_08_07 : TScreen_Base
{
    private void Start( )
    {

    }

    protected override void Update( )
    {
        base.Update( );
    }

    protected override void OnClick_Item( string _name )
    {
        switch( _name ){
        case "SW_00"		:
        	TScreens.Instance.PlaySound_Click_Switch( );
        	TScreens.Instance.Open( "08-06"	);
        	break;
        
        case "SW_01"		:
        	TScreens.Instance.PlaySound_Click_Switch( );
        	TScreens.Instance.Open( "08-05"	);
        	break;
        
        case "Box"		:
        	// The light sound plays on every Box click, before the branch. Card_Item 0 opens
        	// 08-08, where Card calls Get_Card_Item; any other value opens 08-09.
        	TScreens.Instance.PlaySound_Light_Switch( );
        	
        	if( TGameData.Instance.Card_Item == 0 ){	TScreens.Instance.Open( "08-08"	);	}
        	else						{	TScreens.Instance.Open( "08-09"	);	}
        	break;
        
        case "Down_Button"	:	TScreens.Instance.Open( "08"	);	break;
        }
    }
}

public class TScreen_08_08 : TScreen_Base
{
    private void Start( )
    {

    }

    protected override void Update( )
    {
        base.Update( );
    }

    protected override void OnClick_Item( string _name )
    {
        switch( _name ){
        // In the code here, 08-08 is opened only from 08-07 while Card_Item is 0.
        case "Card"		: TScreens.Instance.Get_Card_Item( );	break;
        case "Down_Button"	: TScreens.Instance.Open( "08"	);	break;
        }
    }
}

public class TScreen_08_09 : TScreen_Base
{
    private void Start( )
    {

    }

    protected override void Update( )
    {
        base.Update( );
    }

    protected override void OnClick_Item( string _name )
    {
        switch( _name ){
        case "Down_Button"	: TScreens.Instance.Open( "08"	);	break;
        }
    }
}
