/*
 * Two player table layouts built on Player, one per source format. Each constructor sets the table
 * name passed in, fills the inherited _columns list with the id column and the player fields, and
 * then calls SetColumns. Both layouts share the id, team, name, position, number, throw and hit
 * columns in a different order. The first layout adds class, birthday, height and weight.
 */
using System;
using System.Collections.Generic;

namespace draftmng
{
    public class NPBPlayer : Player
    {
        public NPBPlayer(string tableName)
        {
            this.TableName = tableName;

            // Each entry gives the column NAME, a Japanese TEXT caption and its TYPE; the id
            // column reuses its name as its caption. pbirthday is the only DateTime, while height
            // and weight stay strings.
            _columns = new List<ColumnInfo>()
            {
                new ColumnInfo() { NAME=COLUMN_IDENTIFY_NAME,TEXT=COLUMN_IDENTIFY_NAME,TYPE=Type.GetType("System.Int64") },
                new ColumnInfo() { NAME="pteam"       ,TEXT="チーム"   ,TYPE=Type.GetType("System.String") },
                new ColumnInfo() { NAME="pclass"      ,TEXT="クラス"   ,TYPE=Type.GetType("System.String") },
                new ColumnInfo() { NAME="pcategory"   ,TEXT="守備位置" ,TYPE=Type.GetType("System.String") },
                new ColumnInfo() { NAME="pnumber"     ,TEXT="背番号"   ,TYPE=Type.GetType("System.String") },
                new ColumnInfo() { NAME="pname"       ,TEXT="選手名"   ,TYPE=Type.GetType("System.String") },
                new ColumnInfo() { NAME="pbirthday"   ,TEXT="生年月日" ,TYPE=Type.GetType("System.DateTime") },
                new ColumnInfo() { NAME="pheight"     ,TEXT="身長"     ,TYPE=Type.GetType("System.String") },
                new ColumnInfo() { NAME="pweight"     ,TEXT="体重"     ,TYPE=Type.GetType("System.String") },
                new ColumnInfo() { NAME="pthrow"      ,TEXT="投"       ,TYPE=Type.GetType("System.String") },
                new ColumnInfo() { NAME="phits"       ,TEXT="打"       ,TYPE=Type.GetType("System.String") },
            };

            this.SetColumns();

        }
    }

    public class Ppro2016_1_11Player : Player
    {
        public Ppro2016_1_11Player(string tableName)
        {
            this.TableName = tableName;

            // Uses the same field names as the first layout but fewer of them and reordered, with
            // pname placed right after pteam.
            _columns = new List<ColumnInfo>()
            {
                new ColumnInfo() { NAME=COLUMN_IDENTIFY_NAME,TEXT=COLUMN_IDENTIFY_NAME,TYPE=Type.GetType("System.Int64") },
                new ColumnInfo() { NAME="pteam"       ,TEXT="チーム"   ,TYPE=Type.GetType("System.String") },
                new ColumnInfo() { NAME="pname"       ,TEXT="選手名"   ,TYPE=Type.GetType("System.String") },
                new ColumnInfo() { NAME="pcategory"   ,TEXT="守備位置" ,TYPE=Type.GetType("System.String") },
                new ColumnInfo() { NAME="pnumber"     ,TEXT="背番号"   ,TYPE=Type.GetType("System.String") },
                new ColumnInfo() { NAME="pthrow"      ,TEXT="投"       ,TYPE=Type.GetType("System.String") },
                new ColumnInfo() { NAME="phits"       ,TEXT="打"       ,TYPE=Type.GetType("System.String") },
            };

            this.SetColumns();

        }
    }
}
