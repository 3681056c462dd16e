/*
 * Security box screens of area 13. The room view 13-00 chooses one of three close-ups from
 * TGameData.Instance.SecurityBox. Each close-up returns to "13" or passes the box click on to
 * TScreens.Instance, which decides what changes.
 */
using UnityEngine;

public class TScreen_13_00	: TScreen_Base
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
        case "Left_Button"	: TScreens.Instance.Open( "11"	);	break;
        case "Right_Button"	: TScreens.Instance.Open( "14"	);	break;
        // SecurityBox 0 opens 13-01 and 1 opens 13-02. Any other value, including negatives, opens
        // 13-03.
        case "SecurityBox"	: if( TGameData.Instance.SecurityBox == 0 ){	TScreens.Instance.Open( "13-01"	);	}
        			  else if( TGameData.Instance.SecurityBox == 1 ){	TScreens.Instance.Open( "13-02"	);	}
        			  else					{	TScreens.Instance.Open( "13-03"	);	}
        		  break;
        }
    }
}

public class TScreen_13_01	: TScreen_Base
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
        case "Down_Button"	: TScreens.Instance.Open( "13"	);	break;
        // 13-01 calls Open_SecurityBox, while 13-02 and 13-03 call Switch_SecurityBox instead.
        case "SecurityBox"	: TScreens.Instance.Open_SecurityBox( );	break;
        }
    }
}

public class TScreen_13_02	: TScreen_Base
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
        case "Down_Button"	: TScreens.Instance.Open( "13"	);	break;
        case "SecurityBox"	: TScreens.Instance.Switch_SecurityBox( );	break;
        }
    }
}

/// <summary>
/// Open security box after its switch was pressed: the same taps as 13-02, Down to "13" and the
/// switch pressed again.
/// </summary>
public class TScreen_13_03	: TScreen_13_02
{
}
