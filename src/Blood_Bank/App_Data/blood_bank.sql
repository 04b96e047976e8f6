create table tblCountry (Count_id int primary key, Country varchar(50));
create table tblState (State_id int primary key, Count_id int, State_nm varchar(50));
create table tblDistrict (Dist_id int primary key, Count_id int, State_id int, Dist_nm varchar(50));
create table tblCity (City_id int primary key, Count_id int, State_id int, City_nm varchar(50));
create table tblDonor (Donor_id varchar(20), Name varchar(100), Address varchar(200),
    Phone varchar(50), Country varchar(20), State varchar(20), District varchar(20), City varchar(20),
    Bgroup varchar(10), Email varchar(50), Age varchar(10), Pass varchar(20), Sex char(10),
    Disease varchar(50), Weight int, Ldate varchar(50));
GO
insert into tblCountry values
(1,'Afghanistan'),(2,'Albania'),(3,'Algeria'),(4,'Andorra'),(5,'Angola'),(6,'Anguilla'),
(7,'Antigua and Barbuda'),(8,'Argentina'),(9,'Armenia'),(10,'Aruba'),(11,'Australia'),(12,'Austria'),
(13,'Azerbaijan'),(14,'Bahamas'),(15,'Bahrain'),(16,'Bangladesh'),(17,'Barbados'),(18,'Belarus'),
(19,'Belgium'),(20,'Belize'),(21,'Benin'),(22,'Bermuda'),(23,'Bhutan'),(24,'Bolivia'),
(25,'Bosnia and Herzegovina'),(26,'Botswana'),(27,'Brazil'),(28,'Britain'),
(29,'British Indian Ocean Territory'),(30,'Brunei'),(31,'Bulgaria'),(32,'Burkina Faso'),(33,'Burundi'),
(34,'Cambodia'),(35,'Cameroon'),(36,'Canada'),(37,'Cape Verde'),(38,'Caribbean Netherlands'),
(39,'Cayman Islands'),(40,'Central African Republic'),(41,'Chad'),(42,'Chile'),(43,'China'),
(44,'Christmas Island'),(45,'Cocos (Keeling) Islands'),(46,'Colombia'),(47,'Comoros'),
(48,'Congo (Dem. Rep.)'),(49,'Congo (Rep.)'),(50,'Cook Islands'),(51,'Costa Rica'),(52,'Cote d''Ivoire'),
(53,'Croatia'),(54,'Cuba'),(55,'Curacao'),(56,'Cyprus'),(57,'Czech Republic'),(58,'Denmark'),(59,'Djibouti'),
(60,'Dominica'),(61,'Dominican Republic'),(62,'East Timor'),(63,'Ecuador'),(64,'Egypt'),(65,'El Salvador'),
(66,'Equatorial Guinea'),(67,'Eritrea'),(68,'Estonia'),(69,'Eswatini'),(70,'Ethiopia'),
(71,'Falkland Islands'),(72,'Faroe Islands'),(73,'Fiji'),(74,'Finland'),(75,'France'),(76,'French Guiana'),
(77,'French Polynesia'),(78,'Gabon'),(79,'Gambia'),(80,'Georgia'),(81,'Germany'),(82,'Ghana'),
(83,'Gibraltar'),(84,'Greece'),(85,'Greenland'),(86,'Grenada'),(87,'Guadeloupe'),(88,'Guam'),(89,'Guatemala'),
(90,'Guernsey'),(91,'Guinea'),(92,'Guinea-Bissau'),(93,'Guyana'),(94,'Haiti'),(95,'Honduras'),
(96,'Hong Kong'),(97,'Hungary'),(98,'Iceland'),(99,'India');
insert into tblState values (1, 99, 'Maharashtra'), (2, 99, 'Karnataka'), (3, 11, 'Victoria');
insert into tblDistrict values (1, 99, 1, 'Mumbai City'), (2, 99, 1, 'Pune'), (3, 99, 2, 'Bengaluru Urban'),
(4, 99, 2, 'Mysuru'), (5, 23, null, 'Thimphu'), (6, 23, null, 'Chukha'), (7, 11, 3, 'Melbourne');
insert into tblCity values (1, 99, 1, 'Mumbai'), (2, 99, 1, 'Pune'), (3, 99, 2, 'Bengaluru'), (4, 99, 2, 'Mysuru'),
(5, 23, null, 'Thimphu'), (6, 23, null, 'Phuentsholing');
GO
create procedure donator_reg @nm varchar(100), @add varchar(200), @ph varchar(50), @cun varchar(20),
    @state varchar(20), @district varchar(20), @city varchar(20), @bgroup varchar(10), @email varchar(50),
    @age varchar(10), @id varchar(20), @pass varchar(20), @sex char(10), @des varchar(50), @wight int,
    @ldate varchar(50)
as
insert into tblDonor values (@id, @nm, @add, @ph, @cun, @state, @district, @city, @bgroup, @email, @age,
    @pass, @sex, @des, @wight, @ldate)
GO
