CREATE TABLE Ads(title PRIMARY KEY NOT NULL, email, name, stprice int, nowprice int, duration, location, category, description, time, imgname, bidder);
CREATE TABLE Users(Email PRIMARY KEY NOT NULL, Password, fname, lname);
